/*
 * Adds hand-written queries to BpagMapper on top of its generated statements, and hands
 * distribution-key updates to an IBpagVerteilschluesselAktualisierer.
 * _DefiniereZusaetzlicheSqlStatements fills the private SQL fields. Each public method builds its
 * parameter array, runs one of those strings through _FuehreSqlStatementAus or Abfragen, and turns
 * the result into a value, a list or a FehlerObjekt. Aggregate queries alias their results to
 * bpag_menge or AnzahlDerFilialenImAuftrag, so that the single result row can be read back as a
 * Bpag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public partial class BpagMapper : Datenzugriff.DatenMapper<Bpag>, IBpagMapper
    {
// ReSharper disable NotAccessedField.Local
        private readonly IBpagVerteilschluesselAktualisierer _VerteilschluesselAktualisierer;
        /// <summary>
        /// Statement texts for the queries of this file, assigned in
        /// _DefiniereZusaetzlicheSqlStatements. As string fields, each stays null until that method
        /// has run.
        /// </summary>
        private string _SqlUpdateMitEdiDateiInfos;
        private string _SqlSelectNosMenge;
        private string _SqlHoleAlleFuerAuftragsNrLieferant;
        private string _SqlHoleAlleOhneAuftragsNrLieferant;
        private string _SqlHoleNaechstenLiefertermin;
        private string _SqlHoleDispomengeDerNaechsten7Tage;
        private string _SqlHoleNosDispomenge;
        private string _SqlAnzahlDerFilialenImAuftrag;
// ReSharper restore NotAccessedField.Local

        public BpagMapper()
            : this(new BpagVerteilschluesselAktualisierer())
        { }


        /// <summary>
        /// Takes the updater that AktualisiereVerteilung delegates to, so another implementation
        /// can replace the one the parameterless constructor creates.
        /// </summary>
        public BpagMapper(IBpagVerteilschluesselAktualisierer verteilschluesselAktualisierer)
        {
            _VerteilschluesselAktualisierer = verteilschluesselAktualisierer;
        }


        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.bpag WHERE bpag_mandant = @Mandant";
            // Raises bpag_statusWE from 0 to 1 and leaves any other value as it is (2 stays 2). It
            // also stamps bpag_Editdat. It touches only rows of the given order number whose
            // bpag_menge is above 0.
            _SqlUpdateMitEdiDateiInfos = @"UPDATE dbo.BPAG SET bpag_statusWE = CASE bpag_statusWE WHEN 0 THEN 1 ELSE bpag_statusWE END, bpag_Editdat = @BpagEditdat WHERE bpag_mandant = @BpagMandant AND bpag_bestnr = @BpagBestnr AND bpag_menge > 0";
            // Returns six columns only, for one bpag_key_agru and bpag_key_aaus of the tenant.
            // Both bounds of the bpag_liefzeit range are inclusive.
            _SqlSelectNosMenge = @"SELECT bpag_pos_ref
,bpag_key_fili
,bpag_key_aaus
,bpag_key_agru
,bpag_menge
,bpag_eing_menge
FROM dbo.BPAG
WHERE bpag_mandant = @BpagMandant
AND bpag_key_agru = @BpagKeyAgru
AND bpag_key_aaus = @BpagKeyAaus
AND bpag_liefzeit >= @LieferzeitVon
AND bpag_liefzeit <= @LieferzeitBis";

            // Keeps a bpag row only when a bpla row exists with the same seven key columns and the
            // given bpla_auftragsnr_lieferant.
            _SqlHoleAlleFuerAuftragsNrLieferant = @"
SELECT * FROM dbo.bpag 
 WHERE bpag_mandant = @Mandant
   AND EXISTS (SELECT * FROM dbo.bpla 
                WHERE bpla_mandant = bpag_mandant 
                  AND bpla_bestnr = bpag_bestnr 
                  AND bpla_lfd_nr = bpag_lfd_nr 
                  AND bpla_key_fili = bpag_key_fili
                  AND bpla_key_agru = bpag_key_agru 
                  AND bpla_key_aaus = bpag_key_aaus
                  AND bpla_pos_ref = bpag_pos_ref
                  AND bpla_auftragsnr_lieferant = @AuftragsNrLieferant)
";
            // Keeps the rows for which no bpla row with the same seven key columns exists,
            // whatever its bpla_auftragsnr_lieferant.
            _SqlHoleAlleOhneAuftragsNrLieferant = @"
SELECT * FROM dbo.bpag 
 WHERE bpag_mandant = @Mandant
   AND NOT EXISTS (SELECT * FROM dbo.bpla 
                    WHERE bpla_mandant = bpag_mandant 
                      AND bpla_bestnr = bpag_bestnr 
                      AND bpla_lfd_nr = bpag_lfd_nr 
                      AND bpla_key_fili = bpag_key_fili
                      AND bpla_key_agru = bpag_key_agru 
                      AND bpla_key_aaus = bpag_key_aaus
                      AND bpla_pos_ref = bpag_pos_ref)
";
            // Picks the earliest bpag_liefzeit among rows with bpag_statusWE below 4 and a
            // non-zero open quantity. A NULL bpag_eing_menge makes the difference NULL, which
            // fails the <> 0 test, so such rows are never picked.
            _SqlHoleNaechstenLiefertermin = @"
SELECT TOP 1 *
  FROM dbo.bpag
WHERE bpag_key_agru = @BpagKeyAgru
  AND bpag_key_aaus = @BpagKeyAaus
  AND bpag_mandant = @BpagMandant
  AND bpag_statusWE < 4
  AND bpag_menge - bpag_eing_menge <> 0
ORDER BY bpag_liefzeit";
            // Sums open quantities from 24 hours before to 7 days after the server's current time,
            // with both ends included. ISNULL turns an empty sum into 0, and SUM skips rows whose
            // difference is NULL. The alias bpag_menge lets the row be read as a Bpag.
            _SqlHoleDispomengeDerNaechsten7Tage = @"
SELECT ISNULL(SUM(bpag_menge - bpag_eing_menge), 0) bpag_menge FROM dbo.bpag 
 WHERE bpag_mandant = @Mandant AND bpag_liefzeit BETWEEN DATEADD(DAY, -1, GETDATE()) AND DATEADD(DAY, 7, GETDATE())";
            // Computes the same open-quantity sum over all positions of orders whose bkop row has
            // bkop_beig 'NOS' and bkop_statuswe 0, joined on tenant and order number.
            _SqlHoleNosDispomenge = @"
SELECT ISNULL(SUM(bpag_menge - bpag_eing_menge), 0) bpag_menge
  FROM dbo.bkop 
  JOIN dbo.bpag on bpag_mandant = bkop_mandant AND bpag_bestnr = bkop_bestnr
WHERE bkop_mandant = @Mandant
  AND bkop_beig = 'NOS' 
  AND bkop_statuswe = 0";
            // Aggregates without GROUP BY, so it always yields one row. When the order has no
            // positions, the count is 0 and the maximum bpag_key_fili is NULL.
            _SqlAnzahlDerFilialenImAuftrag = @"
SELECT COUNT(DISTINCT bpag_key_fili) AnzahlDerFilialenImAuftrag, Max(bpag_key_fili) bpag_key_fili
  FROM dbo.bkop 
  JOIN dbo.bpag on bpag_mandant = bkop_mandant AND bpag_bestnr = bkop_bestnr
WHERE bkop_mandant = @Mandant
  AND bkop_bestnr =  @BestNr";
        }
		

        /// <summary>Aktualisiert die Datei-Import-Infos eines Einkaufsauftrages. Als Rückgabe gibt es nur ein FehlerObjekt, das entweder leer ist (kein Fehler) oder
        /// die aufgetretenen Fehler enthält.</summary>
        public FehlerObjekt AktualisiereEdiDateiInfos(ServerParameter serverParameter, int bestNr, string bestDatei)
        {
            _PruefeServerParameter(serverParameter);
            AktuelleFehlermeldungen = new FehlerObjekt();

            // Any exception from the update is caught and recorded as a message on
            // AktuelleFehlermeldungen, so the caller sees failures only through the returned
            // FehlerObjekt.
            try
            {
                // The client's local time becomes bpag_Editdat for every row the statement
                // changes.
                DateTime bpagEditDat = DateTime.Now;

                IDataParameter[] parameterListe = new[]
                                                      {
                                                          Abfragen.ErzeugeParameter("@BpagMandant", serverParameter.Mandant),
                                                          Abfragen.ErzeugeParameter("@BpagBestnr", bestNr),
                                                          Abfragen.ErzeugeParameter("@BpagEditdat", bpagEditDat)
                                                      };
                Abfragen.FuehreStatementAus(serverParameter, _SqlUpdateMitEdiDateiInfos, parameterListe, CommandType.Text); 
            }
            catch (Exception e)
            {
                _ErweitereAktuelleFehlermeldungenUm("Unbekannter Fehler:\r\n" + e.Message);
            }

            return AktuelleFehlermeldungen;
        }

        /// <summary>Ermittelt die Abwicklungs-Positionen des Mandanten für den angegebenen Filter.</summary>
        /// <param name="serverParameter"></param>
        /// <param name="keyAgru">Agenturnummer</param>
        /// <param name="keyAaus">Abteilungsnummer</param>
        /// <param name="von">Beginn der Lieferzeiten</param>
        /// <param name="bis">Ende der Lieferzeiten</param>
        public ObservableCollection<Bpag> ErmittleDisposFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus, DateTime von, DateTime bis)
        {
            _PruefeServerParameter(serverParameter);
            AktuelleFehlermeldungen = new FehlerObjekt();

            IDataParameter[] parameterDesFilters = new[] {
                                                      Abfragen.ErzeugeParameter("@BpagMandant", serverParameter.Mandant),
                                                      Abfragen.ErzeugeParameter("@BpagKeyAgru", keyAgru),
                                                      Abfragen.ErzeugeParameter("@BpagKeyAaus", keyAaus),
                                                      Abfragen.ErzeugeParameter("@LieferzeitVon", von),
                                                      Abfragen.ErzeugeParameter("@LieferzeitBis", bis),
                                                  };

            return _FuehreSqlStatementAus(serverParameter, parameterDesFilters, _SqlSelectNosMenge);
        }

        /// <summary>Bestimmt die BPAG-Datenobjekte zu den angegebenen Parametern:
        /// </summary>
        public IList<Bpag> HoleAlleFuerAuftragsNrLieferant(ServerParameter parameter, IList<Filterkriterium> filter, string auftragsnr)
        {
            // Converts the filter criteria into _FilterWandler's parameter list first.
            // @AuftragsNrLieferant is added after that step, so the array built next holds both
            // the filter parameters and this one.
            _WandleFilterkriterien(parameter, filter);
            _FilterWandler.Parameterliste.Add("@AuftragsNrLieferant", auftragsnr);
            IDataParameter[] dbParameterArray = Abfragen.ErzeugeParameterAus(_FilterWandler.Parameterliste);
            // The filter conditions are merged into the EXISTS statement, so they apply together
            // with the tenant condition and the bpla test.
            string statement = _ErgaenzeStatementUmFilter(_SqlHoleAlleFuerAuftragsNrLieferant);
            return _FuehreSqlStatementAus(parameter, dbParameterArray, statement);
        }


        public IList<Bpag> HoleAlleOhneAuftragsNrLieferant(ServerParameter parameter, IList<Filterkriterium> filter)
        {
            // Needs no extra parameter beyond the filter, so the shared _HoleAlleFuerFilter path
            // is enough.
            return _HoleAlleFuerFilter(parameter, filter, _SqlHoleAlleOhneAuftragsNrLieferant);
        }


        public DateTime? ErmittleNaechstenLieferterminFuer(ServerParameter parameter, int keyAgru, byte keyAaus)
        {
            IDataParameter[] parameterDesFilters = new[] {
                                                      Abfragen.ErzeugeParameter("@BpagMandant", parameter.Mandant),
                                                      Abfragen.ErzeugeParameter("@BpagKeyAgru", keyAgru),
                                                      Abfragen.ErzeugeParameter("@BpagKeyAaus", keyAaus)
                                                  };
            var ergebnis = _FuehreSqlStatementAus(parameter, parameterDesFilters, _SqlHoleNaechstenLiefertermin).FirstOrDefault();
            // When no row matches, the method returns null instead of a date.
            return ergebnis != null ? ergebnis.bpag_liefzeit : (DateTime?)null;
        }


        public int ErmittleDispomengeDerNaechsten7Tage(ServerParameter parameter)
        {
            var ergebnis = _FuehreSqlStatementAus(parameter, _SqlHoleDispomengeDerNaechsten7Tage).FirstOrDefault();
            // The explicit cast truncates the decimal sum toward zero, so 41.6 becomes 41 and -2.5
            // becomes -2. A missing row gives 0.
            return ergebnis != null ? (int)ergebnis.bpag_menge : 0;
        }


        public int ErmittleNosDispomenge(ServerParameter parameter)
        {
            // Applies the same truncation and missing-row rule as
            // ErmittleDispomengeDerNaechsten7Tage.
            var ergebnis = _FuehreSqlStatementAus(parameter, _SqlHoleNosDispomenge).FirstOrDefault();
            return ergebnis != null ? (int)ergebnis.bpag_menge : 0;
        }


        public FehlerObjekt AktualisiereVerteilung(ServerParameter serverParameter, IList<BpagParameter> parameterListe, int keyVert)
        {
            // Initialisiere must run before AktualisiereBlockweise, because the updater builds and
            // runs its statements through the executor passed here. It is repeated on every call,
            // so the updater always uses this mapper's current Abfragen.
            _VerteilschluesselAktualisierer.Initialisiere(Abfragen);
            return _VerteilschluesselAktualisierer.AktualisiereBlockweise(serverParameter, parameterListe, keyVert);
        }


        public Bpag ErmittleAnzahlDerFilialenImAuftrag(ServerParameter parameter, int bestNr)
        {
            IDataParameter[] parameterDesFilters = new[] {
                                                      Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant),
                                                      Abfragen.ErzeugeParameter("@BestNr", bestNr)
                                                  };
            // The returned Bpag carries the count in AnzahlDerFilialenImAuftrag and the highest
            // bpag_key_fili of the order in bpag_key_fili.
            return _FuehreSqlStatementAus(parameter, parameterDesFilters, _SqlAnzahlDerFilialenImAuftrag).FirstOrDefault();
        }

		// hier: Erweiterung des AussenAendbaren Datenobjektes um native Felder

        protected override Bpag _AktualisiereDatenobjektAus(IDataRecord datensatz, Bpag element)
        {
            // Reads the aggregate column into the property of the same name. The element passed in
            // is changed in place and also returned.
            element.AnzahlDerFilialenImAuftrag = _ErmittleWert<int>(datensatz, "AnzahlDerFilialenImAuftrag");
            return element;
        }
		
		// Ende: Erweiterung des AussenAendbaren Datenobjektes um native Felder

    }
}
