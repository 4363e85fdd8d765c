/*
 * Reads sales-capture rows, each a VerkaufArtikeldaten wrapped in a VerkaufsErfassung with its
 * keys. Every statement is built from the shared column list _SqlSpalten and the article join
 * _SqlJoinArtikel, so all yield the same aliased columns and ErzeugeDatenObjektAus serves them
 * all. The statement for articles without stock takes sizes from dbo.grps and fills zeros.
 * PruefeBuchung reuses the stock statement for one branch size.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Reads the article data of the sales capture: one row per branch size of the stock
    /// (dbo.abes) with the article header (agru, aaus, grps, lief), or, for an article kept
    /// without stock, one row per size of its size grid with no quantities. Checks a net sale or
    /// return against the stock and the sales of its branch size. Nothing is saved here.
    /// </summary>
    public class VerkaufsErfassungMapper : DatenMapper<VerkaufsErfassung>, IVerkaufsErfassungMapper
    {
        /// <summary>
        /// Ends with a comma, and each statement appends its own key_fili, pos_ref, grps_groesse,
        /// bestand, umsatz and dispo. liefertermin is the earliest bpar_liefzeit of the article
        /// execution over rows with bpar_statusWE below 4, and NULL when no such row exists.
        /// </summary>
        private const string _SqlSpalten = @"
SELECT agru_key_agru, aaus_key_aaus, agru_identnr, agru_modell, agru_letzter_we, lief_lief AS hersteller,
       agru_handelsmarke, agru_herstellerartnr, agru_ohne_bestand,
       (SELECT MIN(bpar_liefzeit) FROM dbo.bpar
         WHERE bpar_mandant = agru_mandant AND bpar_key_agru = agru_key_agru AND bpar_key_aaus = aaus_key_aaus
           AND bpar_statusWE < 4) AS liefertermin,";

        /// <summary>
        /// agru is an inner join, so an execution without its agru row gives no row. lief is a left
        /// join, so hersteller is NULL when the supplier is missing.
        /// </summary>
        private const string _SqlJoinArtikel = @"
  JOIN dbo.agru ON agru_mandant = aaus_mandant AND agru_key_agru = aaus_key_agru
  LEFT JOIN dbo.lief ON lief_mandant = agru_mandant AND lief_key_lief = agru_key_lief";

        private string _SqlSelectFuerFiliale;
        private string _SqlSelectOhneBestand;
        private string _SqlSelectBestand;

        public ObservableCollection<VerkaufsErfassung> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, int keyFili)
        {
            // Must run first: it fills _FilterWandler.Parameterliste, which the next line reads.
            _WandleFilterkriterien(serverParameter, filterkriterien);
            var parameter = Abfragen.ErzeugeParameterAus(_FilterWandler.Parameterliste).ToList();
            // @KeyFili is needed by the branch condition that _SqlSelectFuerFiliale adds.
            parameter.Add(Abfragen.ErzeugeParameter("@KeyFili", keyFili));
            return _FuehreSqlStatementAus(serverParameter, parameter.ToArray(), _ErgaenzeStatementUmFilter(_SqlSelectFuerFiliale));
        }

        /// <summary>
        /// Only articles kept without stock give rows: one per size, in the given branch, with no
        /// quantities.
        /// </summary>
        public ObservableCollection<VerkaufsErfassung> HoleAlleFuerArtikelOhneBestandFilter(ServerParameter serverParameter, int keyAgru, byte keyAaus, int keyFili)
        {
            // keyFili is only echoed as key_fili in each row; the statement does not filter on it.
            // No rows return when agru_ohne_bestand is not 1 or the size grid is empty.
            return _FuehreSqlStatementAus(serverParameter, new[]
                {
                    Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                    Abfragen.ErzeugeParameter("@KeyAgru", keyAgru),
                    Abfragen.ErzeugeParameter("@KeyAaus", keyAaus),
                    Abfragen.ErzeugeParameter("@KeyFili", keyFili)
                }, _SqlSelectOhneBestand);
        }

        /// <summary>
        /// A net sale (Menge > 0) may not take the stock of the branch size below zero; a net
        /// return (Menge < 0) may not take its sales below zero. A size without stock row counts
        /// as zero.
        /// </summary>
        public FehlerObjekt PruefeBuchung(ServerParameter serverParameter, IUmsatzBuchung umsatz)
        {
            // The abes key is client, article, execution, branch and size (see Abes), so at most
            // one row comes back and FirstOrDefault picks it.
            VerkaufArtikeldaten bestand = _FuehreSqlStatementAus(serverParameter, new[]
                {
                    Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                    Abfragen.ErzeugeParameter("@KeyAgru", umsatz.KeyAgru),
                    Abfragen.ErzeugeParameter("@KeyAaus", umsatz.KeyAaus),
                    Abfragen.ErzeugeParameter("@KeyFili", umsatz.KeyFili),
                    Abfragen.ErzeugeParameter("@PosRef", umsatz.PosRef)
                }, _SqlSelectBestand).Select(x => x.VerkaufArtikeldaten).FirstOrDefault() ?? new VerkaufArtikeldaten();
            // Example: Bestand 3 and Menge 5 give 3 - 5 = -2, so the sale is refused. Menge 0
            // passes both checks.
            if (umsatz.Menge > 0 && bestand.Bestand - umsatz.Menge < 0)
            {
                return new FehlerObjekt($"Negativbestand: Artikel {umsatz.KeyAgru}/{umsatz.KeyAaus}, Filiale {umsatz.KeyFili}, Größe {umsatz.PosRef}: Bestand {bestand.Bestand:0.##}, Verkauf {umsatz.Menge:0.##}");
            }
            // Example: Umsatz 1 and Menge -2 give 1 + (-2) = -1, so the return is refused, and the
            // message shows the return as 2.
            if (umsatz.Menge < 0 && bestand.Umsatz + umsatz.Menge < 0)
            {
                return new FehlerObjekt($"Negativumsatz: Artikel {umsatz.KeyAgru}/{umsatz.KeyAaus}, Filiale {umsatz.KeyFili}, Größe {umsatz.PosRef}: Umsatz {bestand.Umsatz:0.##}, Rücknahme {-umsatz.Menge:0.##}");
            }
            // A FehlerObjekt built without a message is the result when both checks pass.
            return new FehlerObjekt();
        }

        public override VerkaufsErfassung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Reads the aliased columns key_fili, pos_ref, bestand, umsatz and dispo, which both
            // the stock and the no-stock statements supply. A NULL agru_ohne_bestand fails the ==
            // true test and counts as false.
            var artikeldaten = new VerkaufArtikeldaten
            {
                KeyAgru = _ErmittleWert<int>(datensatz, "agru_key_agru"),
                KeyAaus = _ErmittleWert<byte>(datensatz, "aaus_key_aaus"),
                Identnr = _ErmittleWert<string>(datensatz, "agru_identnr"),
                Modell = _ErmittleWert<string>(datensatz, "agru_modell"),
                LetzterWe = _ErmittleWert<DateTime?>(datensatz, "agru_letzter_we"),
                Hersteller = _ErmittleWert<string>(datensatz, "hersteller"),
                Handelsmarke = _ErmittleWert<string>(datensatz, "agru_handelsmarke"),
                Herstellerartnr = _ErmittleWert<string>(datensatz, "agru_herstellerartnr"),
                Liefertermin = _ErmittleWert<DateTime?>(datensatz, "liefertermin"),
                AttrOhneBestand = _ErmittleWert<bool?>(datensatz, "agru_ohne_bestand") == true,
                KeyFili = _ErmittleWert<int>(datensatz, "key_fili"),
                PosRef = _ErmittleWert<byte>(datensatz, "pos_ref"),
                Groesse = _ErmittleWert<string>(datensatz, "grps_groesse"),
                Bestand = _ErmittleWert<decimal>(datensatz, "bestand"),
                Umsatz = _ErmittleWert<decimal>(datensatz, "umsatz"),
                Dispo = _ErmittleWert<decimal>(datensatz, "dispo")
            };
            // The outer object carries the same four keys as its article data.
            return new VerkaufsErfassung
            {
                KeyAgru = artikeldaten.KeyAgru,
                KeyAaus = artikeldaten.KeyAaus,
                KeyFili = artikeldaten.KeyFili,
                PosRef = artikeldaten.PosRef,
                VerkaufArtikeldaten = artikeldaten
            };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Ends with WHERE abes_mandant = @Mandant, so each narrower statement appends
            // conditions starting with AND. The grps join is a left join, so a size missing from
            // the grid still yields its stock row, with a NULL grps_groesse.
            string bestandszeilen = _SqlSpalten + @"
       abes_key_fili AS key_fili, abes_pos_ref AS pos_ref, grps_groesse,
       abes_m_bestand AS bestand, abes_m_verkauft AS umsatz, abes_m_dispo AS dispo
  FROM dbo.abes
  JOIN dbo.aaus ON aaus_mandant = abes_mandant AND aaus_key_agru = abes_key_agru AND aaus_key_aaus = abes_key_aaus" + _SqlJoinArtikel + @"
  LEFT JOIN dbo.grps ON grps_mandant = agru_mandant AND grps_gg = agru_gg AND grps_pos_ref = abes_pos_ref
 WHERE abes_mandant = @Mandant";
            // The select-all statement covers every branch and size of the client.
            _SqlSelectAlle = bestandszeilen;
            _SqlSelectFuerFiliale = bestandszeilen + " AND abes_key_fili = @KeyFili";
            _SqlSelectBestand = bestandszeilen + @"
   AND abes_key_agru = @KeyAgru AND abes_key_aaus = @KeyAaus AND abes_key_fili = @KeyFili AND abes_pos_ref = @PosRef";
            // Literal zeros fill bestand, umsatz and dispo, and the parameter @KeyFili is selected
            // as key_fili. One row per grid size, ordered by size position.
            _SqlSelectOhneBestand = _SqlSpalten + @"
       @KeyFili AS key_fili, grps_pos_ref AS pos_ref, grps_groesse,
       0 AS bestand, 0 AS umsatz, 0 AS dispo
  FROM dbo.aaus" + _SqlJoinArtikel + @"
  JOIN dbo.grps ON grps_mandant = agru_mandant AND grps_gg = agru_gg
 WHERE aaus_mandant = @Mandant AND aaus_key_agru = @KeyAgru AND aaus_key_aaus = @KeyAaus AND agru_ohne_bestand = 1
 ORDER BY grps_pos_ref";
        }

        protected override void _PruefeSchluesselFelder(VerkaufsErfassung element)
        {
            // Always throws, so base operations that check key fields fail here.
            throw new NotSupportedException();
        }
    }
}
