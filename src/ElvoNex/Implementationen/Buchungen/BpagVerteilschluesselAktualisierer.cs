/*
 * Sets bpag_key_vert to one value for a list of rows by splitting the list into blocks of Block
 * entries and sending one UPDATE per block. Initialisiere must come first, because every parameter
 * and statement goes through the IAbfragenAusfuehrer it stores. For each block, _Aktualisiere
 * rebuilds _SqlAktualisiereVerteilung, appends one OR-joined group of numbered parameters per
 * entry, closes the parenthesis and runs the statement. The FehlerObjekt of each block is added to
 * _Fehler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BpagVerteilschluesselAktualisierer : IBpagVerteilschluesselAktualisierer
    {
        private string _SqlAktualisiereVerteilung;

        private FehlerObjekt _Fehler;

        private IAbfragenAusfuehrer _Abfrage;

        /// <summary>
        /// Sets the number of entries per UPDATE. With the default of 50, a list of 120 entries
        /// gives three statements of 50, 50 and 20 groups. A full block sends 252 parameters: 2
        /// shared plus 5 per entry.
        /// </summary>
        public int Block { get; set; } = 50;

        public void Initialisiere(IAbfragenAusfuehrer abfrage)
        {
            _Abfrage = abfrage;
        }

        /// <summary>
        /// Starts a fresh _Fehler on each call. An exception is logged with the user id, or with an
        /// empty string when serverParameter is null, and then rethrown, so on failure the caller
        /// gets the exception rather than a FehlerObjekt.
        /// </summary>
        public FehlerObjekt AktualisiereBlockweise(ServerParameter serverParameter, IList<BpagParameter> parameterListe, int keyVert)
        {
            _Fehler = new FehlerObjekt();
            try
            {
                _FuehreAktualisierungDurch(serverParameter, parameterListe, keyVert);
            }
            catch (Exception e)
            {
                LogSchreiber.SchreibeException(e, serverParameter == null ? string.Empty : serverParameter.UserId, "IPOS");
                throw;
            }

            return _Fehler;
        }

        private void _FuehreAktualisierungDurch(ServerParameter serverParameter, IList<BpagParameter> parameterListe, int keyVert)
        {
            for (int zaehler = 0; zaehler < parameterListe.Count; zaehler += Block)
            {
                var block = parameterListe.Skip(zaehler).Take(Block);
                _Fehler.AddRange(_Aktualisiere(serverParameter, block, keyVert));
            }
        }

        private FehlerObjekt _Aktualisiere(ServerParameter serverParameter, IEnumerable<BpagParameter> parameterListe, int keyVert)
        {
            int zaehler = 0;

            // The statement is reset here, so text from the previous block never carries over.
            _SqlAktualisiereVerteilung = @"
UPDATE dbo.bpag
   SET bpag_key_vert = @KeyVert
WHERE bpag_mandant = @Mandant
  AND (";

            if (parameterListe == null)
                return new FehlerObjekt();

            var datenParameterListe = new List<IDataParameter>()
                                      {
                                          _Abfrage.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                                          _Abfrage.ErzeugeParameter("@KeyVert", keyVert),
                                      };

            foreach (var bpagParameter in parameterListe)
            {
                // Numbering by zaehler keeps parameter names unique within one statement. The
                // first entry uses @KeyFili0 to @BestNr0, the second uses @KeyFili1 and so on, and
                // the counter restarts at 0 for every block.
                _ErzeugeWhereStatement(zaehler);
                _ErzeugeDatenParameter(zaehler, datenParameterListe, bpagParameter);
                zaehler++;
            }

            _SchliesseDasWhereStatementAb();

            return _FuehreAbfrageDurch(serverParameter, datenParameterListe);
        }

        private void _ErzeugeWhereStatement(int zaehler)
        {
            _SqlAktualisiereVerteilung += string.Format("(bpag_key_fili = @KeyFili{0} " +
                                                        "AND bpag_lfd_nr = @LfdNr{0} " +
                                                        "AND bpag_key_aaus = @KeyAaus{0} " +
                                                        "AND bpag_key_agru = @KeyAgru{0} " +
                                                        "AND bpag_bestnr = @BestNr{0})\r\n\tOR", zaehler);
        }

        private void _ErzeugeDatenParameter(int zaehler, List<IDataParameter> datenParameterListe, BpagParameter bpagParameter)
        {
            datenParameterListe.Add(_Abfrage.ErzeugeParameter(string.Format("@KeyFili{0}", zaehler), bpagParameter.KeyFili));
            datenParameterListe.Add(_Abfrage.ErzeugeParameter(string.Format("@LfdNr{0}", zaehler), bpagParameter.LfdNr));
            datenParameterListe.Add(_Abfrage.ErzeugeParameter(string.Format("@KeyAaus{0}", zaehler), bpagParameter.KeyAaus));
            datenParameterListe.Add(_Abfrage.ErzeugeParameter(string.Format("@KeyAgru{0}", zaehler), bpagParameter.KeyAgru));
            datenParameterListe.Add(_Abfrage.ErzeugeParameter(string.Format("@BestNr{0}", zaehler), bpagParameter.BestNr));
        }

        private void _SchliesseDasWhereStatementAb()
        {
            // Each loop pass appended the separator after its group. That trailing separator is
            // removed before the closing parenthesis completes the WHERE clause.
            _SqlAktualisiereVerteilung = _SqlAktualisiereVerteilung.EntferneAmEnde("\r\n\tOR");
            _SqlAktualisiereVerteilung += ")";
        }

        private FehlerObjekt _FuehreAbfrageDurch(ServerParameter serverParameter, List<IDataParameter> datenParameterListe)
        {
            int ergebnis = _Abfrage.FuehreStatementAus(serverParameter, _SqlAktualisiereVerteilung, datenParameterListe.ToArray(), CommandType.Text);
            // A row count of zero yields a FehlerObjekt holding the statement text with
            // FehlerNummer.KeinFehler. Any positive count gives an empty FehlerObjekt.
            if (ergebnis == 0)
            {
                return new FehlerObjekt("Kein Update ausgefuehrt. Statement" + _SqlAktualisiereVerteilung, null, FehlerNummer.KeinFehler);
            }

            return new FehlerObjekt();
        }
    }
}
