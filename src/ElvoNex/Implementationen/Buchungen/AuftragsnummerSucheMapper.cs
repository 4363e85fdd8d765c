using System.Collections.Generic;
using System.Data;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.Buchungen
{
    public class AuftragsnummerSucheMapper : DatenMapper<Auftragsnummer>, IAuftragsnummerSucheMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // {0} is the row limit, filled in by string.Format with the count. Only orders with
            // bkop_statusWE below 4 are offered, and lief is read WITH (NOLOCK).
            _SqlSelectAlle = @"
SELECT TOP {0} bkop_auftragsnr, bkop_auftrag_lief, bkop_bestnr, lief_kurz, bkop_key_lief
  FROM dbo.bkop
  JOIN dbo.lief WITH (NOLOCK)
    ON lief_mandant = bkop_mandant
   AND lief_key_lief = bkop_key_lief
 WHERE bkop_mandant = @Mandant
   AND bkop_statusWE < 4";
        }

        #region IAuftragsnummerSucheMapper

        /// <summary>
        /// Ermittelt eine Liste mögliche, bereits vergebener, Auftragsnummern aus eigenen Aufträgen.
        /// Dabei kann die Liste in der Anzahl reduziert werden.
        /// </summary>
        /// <param name="serverParameter">
        /// Die aktuellen Server-Parameter.
        /// </param>
        /// <param name="auftragsnummer">
        /// Die aktuell eingegebene Auftragsnummer.
        /// </param>
        /// <param name="keyLief">
        /// Option: Der primäre Schlüssel eines Liferanten für eine eventuelle Filterung.
        /// Default = null
        /// </param>
        /// <param name="anzahl">
        /// Option: Die Anzahl der zu ermittelnden Auftragsnummern
        /// </param>
        /// <returns>
        /// Eine Liste der möglichen Auftragsnummern
        /// </returns>
        public IList<Auftragsnummer> ErmittleEigeneAuftragsnummern(ServerParameter serverParameter, string auftragsnummer, int? keyLief, int anzahl)
        {
            // The column is converted to VARCHAR so LIKE can be applied to the own order number.
            // Search placeholders in the input are translated by ErsetzeSuchplatzhalter first.
            List<Filterkriterium> filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Where, Operator.Like, "CONVERT(VARCHAR(20), bkop_auftragsnr)", auftragsnummer.ErsetzeSuchplatzhalter());
            _FuegeFilterFuerLieferantHinzu(keyLief, filter);

            return _HoleAlleFuerFilter(serverParameter, filter, string.Format(_SqlSelectAlle, anzahl));
        }

        /// <summary>
        /// Ermittelt eine Liste mögliche, bereits vergebener, Auftragsnummern aus fremden Aufträgen.
        /// Dabei kann die Liste in der Anzahl reduziert werden.
        /// </summary>
        /// <param name="serverParameter">
        /// Die aktuellen Server-Parameter.
        /// </param>
        /// <param name="auftragsnummer">
        /// Die aktuell eingegebene Auftragsnummer.
        /// </param>
        /// <param name="keyLief">
        /// Option: Der primäre Schlüssel eines Liferanten für eine eventuelle Filterung.
        /// Default = null
        /// </param>
        /// <param name="anzahl">
        /// Option: Die Anzahl der zu ermittelnden Auftragsnummern
        /// </param>
        /// <returns>
        /// Eine Liste der möglichen Auftragsnummern
        /// </returns>
        public IList<Auftragsnummer> ErmittleFremdAuftragsnummern(ServerParameter serverParameter, string auftragsnummer, int? keyLief, int anzahl)
        {
            // Same search as for own numbers, but on the supplier's order number column.
            List<Filterkriterium> filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Where, Operator.Like, "CONVERT(VARCHAR(20), bkop_auftrag_lief)", auftragsnummer.ErsetzeSuchplatzhalter());
            _FuegeFilterFuerLieferantHinzu(keyLief, filter);

            return _HoleAlleFuerFilter(serverParameter, filter, string.Format(_SqlSelectAlle, anzahl));
        }

        private void _FuegeFilterFuerLieferantHinzu(int? keyLief, List<Filterkriterium> filter)
        {
            // With no supplier key, the search runs over all suppliers of the client.
            if (!keyLief.HasValue)
            {
                return;
            }

            filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Where, Operator.Gleich, "bkop_key_lief", keyLief.Value));
        }

        #endregion IAuftragsnummerSucheMapper

        #region IDatenMapper<Auftragsnummer>

        /// <summary>
        /// On any read error the message goes to AktuelleFehlermeldungen and null is returned for
        /// that record instead of throwing.
        /// </summary>
        public override Auftragsnummer ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Auftragsnummer datenObjekt = null;

            try
            {
                datenObjekt = new Auftragsnummer
                {
                    Mandant = _ServerParameter.Mandant,
                    EigeneAuftragsnummer = _ErmittleWert<string>(datensatz, "bkop_auftragsnr"),
                    FremdAuftragsnummer = _ErmittleWert<string>(datensatz, "bkop_auftrag_lief"),
                    Bestellnummer = _ErmittleWert<int>(datensatz, "bkop_bestnr"),
                    Lieferantenbezeichnung = _ErmittleWert<string>(datensatz, "lief_kurz"),
                    KeyLief = _ErmittleWert<int>(datensatz, "bkop_key_lief"),
                };
            }
            catch (System.Exception e)
            {

                AktuelleFehlermeldungen.Add(e.Message, null);
            }

            return datenObjekt;
        }

        /// <summary>
        /// The mapper only reads, so key checks and save/delete parameters are deliberately empty.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Auftragsnummer element)
        {
            return;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Auftragsnummer element)
        {
            return new IDataParameter[0];
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Auftragsnummer element)
        {
            return new IDataParameter[0];
        }

        #endregion IDatenMapper<Auftragsnummer>
    }
}
