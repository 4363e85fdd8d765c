/*
 * Reads and writes rows of dbo.bkop for one mandant, turning result rows into Bkop objects and
 * Bkop objects back into SQL parameters, and offers targeted updates and lookups keyed mostly by
 * bkop_mandant and bkop_bestnr. The two overridden definition methods fill the SQL string fields
 * that every other method reads. Some statements carry placeholders such as <<BestellNr>> or
 * <<BkopKeyFiliLieferort>>, which are replaced by text before execution. Most update methods reset
 * the shared AktuelleFehlermeldungen, catch any exception, append its message there and then
 * return it, its Fehlermeldungen list, or nothing. Client-side timestamps come from the
 * replaceable _AktuelleUhrzeit delegate, while several statements use the server's GETDATE()
 * instead.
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
    /// <summary>
    /// Extends the generic DatenMapper with bkop-specific statements. Rows are identified by the
    /// pair bkop_mandant and bkop_bestnr in the select-one, update and delete statements.
    /// </summary>
    public class BkopMapper : DatenMapper<Bkop>, IBkopMapper
    {

        #region Felder

        /// <summary>
        /// These statement fields hold null until _DefiniereZusaetzlicheSqlStatements assigns them.
        /// Each is read by exactly one public method, or by one method together with its private
        /// helpers.
        /// </summary>
        private string _SqlAktualisiereEditdat;
        private string _SqlUpdateMitEdiDateiInfos;
        private string _SqlSelectOffenenAuftrag;
        private string _SqlSelectLetzteAuftragsNummer;
        private string _SqlSelectLetzteBestellungFuerKeyAgru;
        private string _SqlSelectAuftragsNummern;
        private string _SqlUpdateMitStatusWeUndAuftragsNrLieferant;

        private string _SqlUpdateBemerkung;
        private string _SqlUpdateArtEdi;
        private string _SqlHoleJuengstenOffenenAuftrag;
        private string _SqlHoleBkopFuerAuftragsnummer;
        private string _SqlHoleBkopFuerbestellNr;
        private string _SqlHoleDieGroessteBestellnummer;
        private string _SqlUpdateSetzeAufBestellt;
        private string _SqlUpdateSetzeAufBestelltUndGedruckt;
        /// <summary>
        /// Holds three placeholders. Each one is always replaced before execution, either by an
        /// equality test or by an IS NULL test.
        /// </summary>
        private string _SqlHoleJuengstenOffenenAuftragMitBeigUndSais;
        private string _SqlUpdateLieferant;
        private string _SqlAktualisiereAuftragsSaison;

        /// <summary>
        /// Supplies every timestamp that this class binds as a parameter. Statements that call
        /// GETDATE() take the database server's clock instead and are not affected when this
        /// delegate is replaced. Because the field is internal, code in the same assembly can swap
        /// it to get fixed times.
        /// </summary>
        internal Func<DateTime> _AktuelleUhrzeit = () => DateTime.Now;

        #endregion // Felder

        #region Abstrakte Methoden von DatenMapper

        /// <summary>
        /// Assigns the hand-written statements. The SQL parameter names used here must match the
        /// names bound by the methods that execute them.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Overwrites the memo text together with editor and edit date, for exactly one row per
            // mandant and bestnr.
            _SqlUpdateBemerkung =
                @"
UPDATE dbo.BKOP
   SET bkop_editor  = @BkopEditor,
       bkop_editdat = @BkopEditdat,
       bkop_memo    = @BkopBemerkung
 WHERE bkop_mandant = @BkopMandant
   AND bkop_bestnr  = @BkopBestnr";
            // Sets only bkop_art_edi and bkop_editdat. bkop_editor keeps its old value, so
            // AktualisiereArtEdiPdf binds no editor.
            _SqlUpdateArtEdi =
                @"
UPDATE dbo.BKOP
   SET bkop_art_edi = @BkopArtEdiPdf,
       bkop_editdat = @BkopEditdat
 WHERE bkop_mandant = @BkopMandant
   AND bkop_bestnr  = @BkopBestnr";
            // Touches only the editor and the edit date. No business column is changed.
            _SqlAktualisiereEditdat = @"
UPDATE dbo.BKOP
   SET bkop_editor  = @BkopEditor,
       bkop_editdat = @BkopEditdat
 WHERE bkop_mandant = @BkopMandant
   AND bkop_bestnr  = @BkopBestnr";
            // Has no bestnr condition of its own. SetzeStatusAufBestellt appends the IN filter
            // through _ErgaenzeStatementUmFilter. The CASE raises statusWE only from 0 to 1 and
            // leaves any other value as it is, e.g. 0 becomes 1 and 3 stays 3.
            _SqlUpdateSetzeAufBestellt = @"
UPDATE dbo.BKOP
   SET bkop_statusWE    = CASE bkop_statusWE WHEN 0 THEN 1 ELSE bkop_statusWE END,
       bkop_bestellt    = GETDATE(),
       bkop_editor      = @BkopEditor,
       bkop_editdat     = GETDATE()
 WHERE bkop_mandant = @BkopMandant";

            // Changes the season on three tables inside one explicit transaction. @@ERROR is
            // checked right after each UPDATE because every new statement resets it. On an error
            // the code jumps to the rollback, and RAISERROR with severity 16 makes the client call
            // fail. <<BestellNr>> occurs three times and is replaced by the same comma-separated
            // list in _AktualisiereAuftragsSaison.
            _SqlAktualisiereAuftragsSaison = @"
BEGIN TRANSACTION

UPDATE dbo.bkop
   SET bkop_key_saison = @KeySaison,
       bkop_editor = @Editor,
       bkop_editdat = GETDATE()
 WHERE bkop_mandant = @Mandant
   AND bkop_bestnr IN (<<BestellNr>>)

IF @@ERROR > 0
    GOTO QuitWithRollback

UPDATE dbo.bkor
    SET bkor_key_saison_dispo = @KeySaison,
        bkor_editor = @Editor,
        bkor_editdat = GETDATE()
WHERE bkor_mandant = @Mandant
   AND bkor_bestnr IN (<<BestellNr>>)

IF @@ERROR > 0
    GOTO QuitWithRollback

UPDATE dbo.bebw
    SET bebw_key_saison_dispo = @KeySaison
WHERE bebw_mandant = @Mandant
   AND bebw_bestellnr IN (<<BestellNr>>)

IF @@ERROR > 0
    GOTO QuitWithRollback

COMMIT TRANSACTION
GOTO EndSave

QuitWithRollback:
IF (@@TRANCOUNT > 0)
   ROLLBACK TRANSACTION

RAISERROR ('Fehler beim Aktualisieren der Disposaison.', 16, -1) WITH SETERROR

EndSave:";

            // Same as the statement set to bestellt, but it also stamps bkop_gedruckt with the
            // server time.
            _SqlUpdateSetzeAufBestelltUndGedruckt = @"
UPDATE dbo.BKOP
   SET bkop_statusWE    = CASE bkop_statusWE WHEN 0 THEN 1 ELSE bkop_statusWE END,
       bkop_bestellt    = GETDATE(),
       bkop_gedruckt    = GETDATE(),
       bkop_editor      = @BkopEditor,
       bkop_editdat     = GETDATE()
 WHERE bkop_mandant = @BkopMandant";
            // Raises statusWE from 0 to 1 as the other bestellt statements do. bkop_auftrag_edi is
            // written only while it is still NULL, so the first EDI order number stored survives
            // later calls. The dates come from client-side parameters.
            _SqlUpdateMitEdiDateiInfos = @"
UPDATE dbo.BKOP
   SET bkop_statusWE    = CASE bkop_statusWE WHEN 0 THEN 1 ELSE bkop_statusWE END,
       bkop_best_datei  = @BkopBestDatei,
       bkop_bestellt    = @BkopBestellt,
       bkop_gedruckt    = @BkopGedruckt,
       bkop_auftrag_edi = CASE WHEN bkop_auftrag_edi IS NULL THEN @bkopAuftragEdi ELSE bkop_auftrag_edi END,
       bkop_editor      = @BkopEditor,
       bkop_editdat     = @BkopEditdat
 WHERE bkop_mandant = @BkopMandant
   AND bkop_bestnr  = @BkopBestnr";
            // statusWE can only grow here. With a stored 2, a parameter of 1 keeps 2 and a
            // parameter of 3 yields 3. A null supplier order number keeps the stored one through
            // ISNULL, but bkop_hinweis is overwritten unconditionally, even with null.
            _SqlUpdateMitStatusWeUndAuftragsNrLieferant = @"
UPDATE dbo.BKOP
   SET bkop_statusWE = CASE WHEN bkop_statusWE < @BkopStatusWE THEN @BkopStatusWE ELSE bkop_statusWE END,
       bkop_auftrag_lief = ISNULL(@BkopAuftragsNrLieferant, bkop_auftrag_lief),
       bkop_editor = @BkopEditor,
       bkop_editdat = @BkopEditdat,
       bkop_hinweis = @BkopHinweis
 WHERE bkop_mandant = @BkopMandant
   AND bkop_bestnr  = @BkopBestnr";
            // <<BkopKeyFiliLieferort>> becomes either nothing or an equality condition, see
            // _ErweitereStatementUmKeyFiliLieferort. TOP 1 with ORDER BY bkop_bestellt DESC picks
            // the open row (statusWE 0) that was ordered most recently.
            _SqlSelectOffenenAuftrag =
                @"
SELECT TOP 1 *
  FROM dbo.bkop
 WHERE bkop_mandant  = @BkopMandant
   AND bkop_statusWE = 0
   AND bkop_key_lief = @BkopKeyLief
   AND bkop_beig     = @BkopBeig
   <<BkopKeyFiliLieferort>>
 ORDER BY bkop_bestellt DESC";

            // The LIKE pattern is the number followed by a literal underscore and anything.
            // ISNUMERIC then tests the text that starts right after that underscore, at position
            // LEN(number) + 2. Example with "A17": "A17_3" matches because the substring from
            // position 5 is "3", while "A17_X" and "A170" do not. The single row returned is the
            // one with the highest bestnr, not the one with the highest suffix.
            _SqlSelectLetzteAuftragsNummer =
                @"
SELECT TOP 1 bkop_Auftragsnr 
   FROM dbo.bkop 
   WHERE bkop_mandant = @BkopMandant 
     AND bkop_Auftragsnr LIKE @BkopAuftragsnrMitUnterstrich
     AND ISNUMERIC(SUBSTRING(bkop_Auftragsnr, LEN(@BkopAuftragsnr) + 2, LEN(bkop_Auftragsnr))) = 1 
 ORDER BY bkop_bestnr DESC";

            // Uses the same filter as the single-result query but returns every match, newest
            // bestnr first.
            _SqlSelectAuftragsNummern =
                @"
SELECT bkop_Auftragsnr 
   FROM dbo.bkop 
   WHERE bkop_mandant = @BkopMandant
     AND bkop_Auftragsnr LIKE @BkopAuftragsnrMitUnterstrich 
     AND ISNUMERIC(SUBSTRING(bkop_Auftragsnr, LEN(@BkopAuftragsnr) + 2, LEN(bkop_Auftragsnr))) = 1 
   ORDER BY bkop_bestnr DESC";

            // Joins bpar on mandant and bestnr, so only bkop rows that have a bpar entry with the
            // given agru key count. The supplier key of the most recently edited such row is
            // returned.
            _SqlSelectLetzteBestellungFuerKeyAgru =
                @"
SELECT TOP 1 bkop_key_lief 
  FROM dbo.bkop 
  JOIN bpar ON bpar_mandant = bkop_mandant AND bpar_bestnr = bkop_bestnr
 WHERE bpar_key_agru = @KeyAgru AND bkop_mandant = @BkopMandant 
 ORDER BY bkop_editdat DESC";

            // Differs from _SqlSelectOffenenAuftrag: it ignores beig and lieferort and sorts by
            // edit date instead of order date.
            _SqlHoleJuengstenOffenenAuftrag =
                @"
SELECT TOP 1 * 
 FROM dbo.bkop
WHERE bkop_mandant = @BkopMandant
  AND bkop_key_lief = @BkopKeyLief 
  AND bkop_statusWE = 0
ORDER BY bkop_editdat DESC";

            // bkop_Auftragsnr is not part of the key, so this query can return several rows.
            _SqlHoleBkopFuerAuftragsnummer =
                @"
SELECT * 
  FROM dbo.bkop 
WHERE bkop_mandant = @BkopMandant 
  AND bkop_Auftragsnr = @BkopAuftragsnr";

            // ISNULL acts on each row. For a mandant with no rows at all, MAX still yields one row
            // whose value is NULL.
            _SqlHoleDieGroessteBestellnummer =
                @"
SELECT MAX(ISNULL(bkop_bestnr, 0)) AS bkop_bestnr 
  FROM dbo.bkop 
WHERE bkop_mandant = @BkopMandant";

            // Returns at most one row, because mandant and bestnr form the key used by
            // _SqlSelectEinen.
            _SqlHoleBkopFuerbestellNr =
                @"
SELECT * 
  FROM dbo.bkop 
WHERE bkop_mandant = @BkopMandant 
  AND bkop_bestnr = @bkopBestnr";

            // All three placeholders are always replaced before execution. A null argument turns
            // its placeholder into an IS NULL test, not into "any value".
            _SqlHoleJuengstenOffenenAuftragMitBeigUndSais =
                @"
SELECT TOP 1 *
  FROM dbo.bkop
 WHERE bkop_mandant  = @BkopMandant
   AND bkop_statusWE = 0
   AND bkop_key_lief = @BkopKeyLief
   AND bkop_beig     = @BkopBeig
   <<BkopKeyFiliLieferort>>
   <<BkopKeySaison>>
   <<BkopVerteilschluessel>>
 ORDER BY bkop_bestellt DESC";

            // Changes the supplier on every row of the mandant that carries the given order
            // number, not on a single bestnr.
            _SqlUpdateLieferant =
                @"
UPDATE dbo.BKOP
   SET bkop_key_lief  = @BkopKeylief
 WHERE bkop_mandant = @BkopMandant
   AND bkop_Auftragsnr  = @BkopAuftragsnr";
        }

        /// <summary>
        /// Validates the server parameter before the error object is reset. The method returns
        /// nothing, so callers read AktuelleFehlermeldungen afterwards to learn about a failed
        /// update.
        /// </summary>
        public void AktualisiereEditDatFuerBestNr(ServerParameter serverParameter, int bestNr)
        {
            _PruefeServerParameter(serverParameter);

            AktuelleFehlermeldungen = new FehlerObjekt();
            try
            {
                // The four names must match the parameters of _SqlAktualisiereEditdat. The edit
                // date is taken from _AktuelleUhrzeit.
                var parameters = new[] 
                    {
                        Abfragen.ErzeugeParameter("@BkopMandant", serverParameter.Mandant),
                        Abfragen.ErzeugeParameter("@BkopBestnr", bestNr),
                        Abfragen.ErzeugeParameter("@BkopEditdat", _AktuelleUhrzeit()),
                        Abfragen.ErzeugeParameter("@BkopEditor", serverParameter.Editor)
                    };
                Abfragen.FuehreStatementAus(serverParameter, this._SqlAktualisiereEditdat, parameters);
            }
            catch (Exception e)
            {
                _ErweitereAktuelleFehlermeldungenUm("Unbekannter Fehler:\r\n" + e.Message);
            }
        }

        /// <summary>
        /// The error objects for invalid input are new instances that are returned directly. In
        /// those cases AktuelleFehlermeldungen stays empty after the reset. Only errors raised
        /// during execution land in AktuelleFehlermeldungen, which is then returned.
        /// </summary>
        public FehlerObjekt AktualisiereAuftragsSaison(
            ServerParameter serverParameter, 
            int keySaison, 
            IList<int> bestellNummern)
        {
            AktuelleFehlermeldungen = new FehlerObjekt();

            // Zero and negative season keys are rejected before any database access.
            if (keySaison <= 0)
            {
                return new FehlerObjekt("BkopMapper: Keine gültige Saison angegeben.");
            }

            // Rejected whenever HatElemente reports no elements. Numbers that are present but not
            // positive pass here and are filtered later.
            if (!bestellNummern.HatElemente())
            {
                return new FehlerObjekt("BkopMapper: Keine Bestellnummern angegeben.");
            }

            try
            {
                _AktualisiereAuftragsSaison(serverParameter, keySaison, bestellNummern);
            }
            catch (Exception e)
            {
                _ErweitereAktuelleFehlermeldungenUm("Unbekannter Fehler:\r\n" + e.Message);
            }

            return AktuelleFehlermeldungen;
        }

        /// <summary>
        /// Builds and executes the three-table season update. It is called only after the public
        /// checks, and any SQL error, including the RAISERROR from the batch, surfaces as an
        /// exception to the caller's catch.
        /// </summary>
        private void _AktualisiereAuftragsSaison(
            ServerParameter serverParameter,
            int keySaison,
            IEnumerable<int> bestellNummern)
        {
            var parameters =
                new[]
                {
                    Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                    Abfragen.ErzeugeParameter("@KeySaison", keySaison),
                    Abfragen.ErzeugeParameter("@Editdat", _AktuelleUhrzeit()),
                    Abfragen.ErzeugeParameter("@Editor", serverParameter.Editor)
                };

            // Drops numbers that are not positive and removes duplicates, e.g. {5, 0, 5, -2, 7}
            // becomes 5 and 7. If nothing remains, as with {0, -1}, the method returns without
            // executing anything and without recording an error.
            var bestellNrs = bestellNummern.Where(x => x > 0).Distinct();
            if (!bestellNrs.HatElemente())
            {
                return;
            }

            // Only int values are joined, so the inserted text consists of digits and commas such
            // as "5,7". string.Replace fills all three IN lists with the same text.
            var statement = _SqlAktualisiereAuftragsSaison.Replace("<<BestellNr>>", string.Join(",", bestellNrs));

            Abfragen.FuehreStatementAus(serverParameter, statement, parameters);
        }

        /// <summary>
        /// _WandleFilterkriterien runs first, and the next two lines add mandant and editor to
        /// _FilterWandler.Parameterliste. That list then supplies every parameter of the executed
        /// statement, so the order of these steps matters. The filter text is appended to the
        /// statement afterwards.
        /// </summary>
        public FehlerObjekt SetzeStatusAufBestellt(ServerParameter serverParameter, List<int> bestellNummern)
        {
            AktuelleFehlermeldungen = new FehlerObjekt();
            try
            {
                // The filter is a single SelectIn on bkop_bestnr with the numbers joined by
                // commas, e.g. [3, 8] gives "3,8". Duplicates and numbers that are not positive
                // are passed on unchanged.
                _WandleFilterkriterien(serverParameter, _ErstelleFilterFuerBestNr(bestellNummern, "bkop_bestnr"));

                _FilterWandler.Parameterliste.Add("@BkopMandant", serverParameter.Mandant);
                _FilterWandler.Parameterliste.Add("@BkopEditor", serverParameter.Editor);
                var parameter = Abfragen.ErzeugeParameterAus(_FilterWandler.Parameterliste);
                string statement = _ErgaenzeStatementUmFilter(_SqlUpdateSetzeAufBestellt);
                _FuehreSqlStatementAus(serverParameter, parameter, statement);
            }
            catch (Exception e)
            {
                _ErweitereAktuelleFehlermeldungenUm("Unbekannter Fehler:\r\n" + e.Message);
            }
            return AktuelleFehlermeldungen;
        }

        /// <summary>
        /// Follows the same steps as SetzeStatusAufBestellt but uses the statement that also sets
        /// bkop_gedruckt.
        /// </summary>
        public FehlerObjekt SetzeStatusAufBestelltUndDruckDatum(ServerParameter serverParameter, List<int> bestellNummern)
        {
            AktuelleFehlermeldungen = new FehlerObjekt();
            try
            {
                _WandleFilterkriterien(serverParameter, _ErstelleFilterFuerBestNr(bestellNummern, "bkop_bestnr"));

                _FilterWandler.Parameterliste.Add("@BkopMandant", serverParameter.Mandant);
                _FilterWandler.Parameterliste.Add("@BkopEditor", serverParameter.Editor);
                var parameter = Abfragen.ErzeugeParameterAus(_FilterWandler.Parameterliste);
                string statement = _ErgaenzeStatementUmFilter(_SqlUpdateSetzeAufBestelltUndGedruckt);
                _FuehreSqlStatementAus(serverParameter, parameter, statement);
            }
            catch (Exception e)
            {
                _ErweitereAktuelleFehlermeldungenUm("Unbekannter Fehler:\r\n" + e.Message);
            }
            return AktuelleFehlermeldungen;
        }

        /// <summary>
        /// Returns a list with exactly one AND-linked IN criterion on the given column. The value
        /// is the comma-joined text of the numbers.
        /// </summary>
        private IList<Filterkriterium> _ErstelleFilterFuerBestNr(IEnumerable<int> bestellNummern, string tabellenSpalte)
        {
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.AndVerknuepfung, Operator.SelectIn, tabellenSpalte,
                                                    string.Join(",", bestellNummern))
            };
        }

        /// <summary>
        /// Validates first, then binds three timestamps from separate _AktuelleUhrzeit calls, which
        /// can differ slightly from each other. auftragsNr takes effect only if the row has no EDI
        /// order number yet.
        /// </summary>
        public FehlerObjekt AktualisiereEdiDateiInfos(ServerParameter serverParameter,
                                                      int bestNr, string bestDatei, string auftragsNr)
        {
            _PruefeServerParameter(serverParameter);

            AktuelleFehlermeldungen = new FehlerObjekt();
            try
            {
                var parameters = new[] 
                    {
                        Abfragen.ErzeugeParameter("@BkopMandant", serverParameter.Mandant),
                        Abfragen.ErzeugeParameter("@BkopBestnr", bestNr),
                        Abfragen.ErzeugeParameter("@BkopBestDatei", bestDatei),
                        Abfragen.ErzeugeParameter("@BkopBestellt", _AktuelleUhrzeit()),
                        Abfragen.ErzeugeParameter("@BkopGedruckt", _AktuelleUhrzeit()),
                        Abfragen.ErzeugeParameter("@BkopEditdat", _AktuelleUhrzeit()),
                        Abfragen.ErzeugeParameter("@BkopEditor", serverParameter.Editor),
                        Abfragen.ErzeugeParameter("@bkopAuftragEdi", auftragsNr)                        
                    };
                Abfragen.FuehreStatementAus(serverParameter, this._SqlUpdateMitEdiDateiInfos, parameters);
            }
            catch (Exception e)
            {
                _ErweitereAktuelleFehlermeldungenUm("Unbekannter Fehler:\r\n" + e.Message);
            }
            return AktuelleFehlermeldungen;
        }

        /// <summary>
        /// Builds the statement and the parameter array with two helpers that must agree: the
        /// lieferort condition and its parameter appear together or not at all.
        /// </summary>
        public IList<Bkop> SucheOffenenAuftrag(ServerParameter serverParameter, int keyLief, string bkopBeig, int? keyFiliLieferort)
        {
            _PruefeServerParameter(serverParameter);
            var parameters = new[] 
                {
                    Abfragen.ErzeugeParameter("@BkopMandant", serverParameter.Mandant),
                    Abfragen.ErzeugeParameter("@BkopKeyLief", keyLief),
                    Abfragen.ErzeugeParameter("@BkopBeig", bkopBeig)
                };

            var statement = _ErweitereStatementUmKeyFiliLieferort(keyFiliLieferort);
            parameters = _ErweitereParameterUmKeyFiliLieferort(parameters, keyFiliLieferort);


            return _HoleElementeFuer(serverParameter, statement, parameters);
        }

        /// <summary>
        /// A null lieferort removes the condition completely, so rows with any lieferort, including
        /// NULL, match. HoleJuengsteOffeneAuftragMitSaisonUndLieferort treats null as IS NULL
        /// instead.
        /// </summary>
        private string _ErweitereStatementUmKeyFiliLieferort(int? keyFiliLieferort)
        {
            return _SqlSelectOffenenAuftrag.Replace("<<BkopKeyFiliLieferort>>",
                keyFiliLieferort == null ? string.Empty : "AND bkop_key_fili_lieferort = @BkopKeyFiliLieferort");
        }

        /// <summary>
        /// Expects exactly the three parameters built in SucheOffenenAuftrag, in that order. It
        /// copies them into a new array and appends the lieferort parameter as the fourth.
        /// </summary>
        private IDataParameter[] _ErweitereParameterUmKeyFiliLieferort(IDataParameter[] parameters, int? keyFiliLieferort)
        {
            if (keyFiliLieferort == null)
            {
                return parameters;
            }

            return new[]
            {
                parameters[0], parameters[1], parameters[2],
                Abfragen.ErzeugeParameter("@BkopKeyFiliLieferort", keyFiliLieferort)
            };
        }

        /// <summary>
        /// Returns the order number of the matching row with the highest bestnr, or null when none
        /// matches. Example: with "A17_2" at bestnr 10 and "A17_5" at bestnr 9, the result is
        /// "A17_2".
        /// </summary>
        public string HoleLetzteAuftragsnummer(ServerParameter serverParameter, string auftragsnummer)
        {
            var parameters = _ErzeugeParameterFuerAuftragsnummer(serverParameter, auftragsnummer);
            var letzteAuftragsnummern = _HoleElementeFuer(serverParameter, _SqlSelectLetzteAuftragsNummer, parameters);

            if (letzteAuftragsnummern.Any())
            {
                return letzteAuftragsnummern.First().bkop_auftragsnr;
            }

            return null;
        }

        /// <summary>
        /// Returns null rather than an empty list when no order number matches. Callers must check
        /// for null before iterating.
        /// </summary>
        public IList<string> HoleAuftragsnummern(ServerParameter serverParameter, string auftragsnummer)
        {
            _PruefeServerParameter(serverParameter);
            var parameters = _ErzeugeParameterFuerAuftragsnummer(serverParameter, auftragsnummer);
            var auftragsnummern = _HoleElementeFuer(serverParameter, _SqlSelectAuftragsNummern, parameters);

            if (auftragsnummern.Any())
            {
                return auftragsnummern.Select(x => x.bkop_auftragsnr).ToList();
            }

            return null;
        }

        /// <summary>
        /// In a LIKE pattern "[_]" stands for a literal underscore, which would otherwise match any
        /// single character. Example: "A17" becomes "A17[_]%". The plain number is also bound,
        /// because the SQL uses its length to find where the numeric suffix starts.
        /// </summary>
        private IDataParameter[] _ErzeugeParameterFuerAuftragsnummer(ServerParameter serverParameter, string auftragsnummer)
        {
            return new[]
                {
                    Abfragen.ErzeugeParameter("@BkopMandant", serverParameter.Mandant),
                    Abfragen.ErzeugeParameter("@BkopAuftragsnrMitUnterstrich", auftragsnummer + "[_]%"),
                    Abfragen.ErzeugeParameter("@BkopAuftragsnr", auftragsnummer)
                };
        }

        /// <summary>
        /// Returns null when the mandant has no order linked to this agru key. Otherwise it returns
        /// the supplier key of the first row, which is the most recently edited one.
        /// </summary>
        public int? HoleKeyLiefDerLetztenBestellungFuer(ServerParameter serverParameter, int keyAgru)
        {
            var parameters = new[] 
                {
                    Abfragen.ErzeugeParameter("@BkopMandant", serverParameter.Mandant),
                    Abfragen.ErzeugeParameter("@KeyAgru", keyAgru)
                };
            var bestellungen = _HoleElementeFuer(serverParameter, _SqlSelectLetzteBestellungFuerKeyAgru, parameters);
            if (!bestellungen.Any())
            {
                return null;
            }

            return bestellungen.First().bkop_key_lief;
        }

        /// <summary>
        /// Errors end up only in AktuelleFehlermeldungen, since the method returns nothing.
        /// statusWe acts as a lower bound and never lowers the stored status.
        /// </summary>
        public void AktualisiereMitStatusWeUndAuftragsNrLieferant(ServerParameter serverParameter,
                                                                  int bestNr,
                                                                  byte statusWe,
                                                                  string auftragsNrLieferant,
                                                                  string hinweis)
        {
            _PruefeServerParameter(serverParameter);

            AktuelleFehlermeldungen = new FehlerObjekt();
            try
            {
                var parameters = new[] 
                    {
                        Abfragen.ErzeugeParameter("@BkopMandant", serverParameter.Mandant),
                        Abfragen.ErzeugeParameter("@BkopBestnr", bestNr),                        
                        Abfragen.ErzeugeParameter("@BkopEditdat", _AktuelleUhrzeit()),
                        Abfragen.ErzeugeParameter("@BkopEditor", serverParameter.Editor),
                        Abfragen.ErzeugeParameter("@BkopStatusWE", statusWe),
                        Abfragen.ErzeugeParameter("@BkopAuftragsNrLieferant", auftragsNrLieferant),
                        Abfragen.ErzeugeParameter("@BkopHinweis", hinweis)
                    };
                Abfragen.FuehreStatementAus(serverParameter, this._SqlUpdateMitStatusWeUndAuftragsNrLieferant, parameters);
            }
            catch (Exception e)
            {
                _ErweitereAktuelleFehlermeldungenUm("Unbekannter Fehler:\r\n" + e.Message);
            }
        }

        /// <summary>
        /// Returns the list of messages from the freshly reset error object. The list is empty when
        /// the update succeeded.
        /// </summary>
        public IEnumerable<Fehler> AktualisiereBemerkung(ServerParameter serverParameter, int bestellNr, string bemerkung)
        {
            _PruefeServerParameter(serverParameter);

            AktuelleFehlermeldungen = new FehlerObjekt();
            try
            {
                var parameters = new[] 
                    {
                        Abfragen.ErzeugeParameter("@BkopMandant", serverParameter.Mandant),
                        Abfragen.ErzeugeParameter("@BkopBestnr", bestellNr),
                        Abfragen.ErzeugeParameter("@BkopEditdat", _AktuelleUhrzeit()),
                        Abfragen.ErzeugeParameter("@BkopEditor", serverParameter.Editor),
                        Abfragen.ErzeugeParameter("@BkopBemerkung", bemerkung)
                    };
                Abfragen.FuehreStatementAus(serverParameter, this._SqlUpdateBemerkung, parameters);
            }
            catch (Exception e)
            {
                _ErweitereAktuelleFehlermeldungenUm("Unbekannter Fehler:\r\n" + e.Message);
            }
            return AktuelleFehlermeldungen.Fehlermeldungen;
        }

        /// <summary>
        /// Skips the server parameter check and has no try block, so query exceptions reach the
        /// caller. FirstOrDefault yields null when the supplier has no open order.
        /// </summary>
        public Bkop HoleJuengstenOffenenAuftrag(ServerParameter serverParameter, int keyLief)
        {
            var statement = _SqlHoleJuengstenOffenenAuftrag;
            var parameter = new[]
            {
                Abfragen.ErzeugeParameter("@BkopMandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@BkopKeyLief", keyLief)                
            };
            var juengsterOffenerAuftrag = _FuehreSqlStatementAus(serverParameter, parameter, statement);

            return juengsterOffenerAuftrag.FirstOrDefault();
        }

        /// <summary>
        /// Returns every row of the mandant with this order number, possibly several or none.
        /// </summary>
        public IList<Bkop> HoleBkopFuer(ServerParameter parameter, string auftragsnummer)
        {
            var statement = _SqlHoleBkopFuerAuftragsnummer;
            var parameters = new[]
            {
                Abfragen.ErzeugeParameter("@BkopMandant", parameter.Mandant),
                Abfragen.ErzeugeParameter("@BkopAuftragsnr", auftragsnummer)
            };

            return _FuehreSqlStatementAus(parameter, parameters, statement);
        }

        /// <summary>
        /// Returns a list with at most one element, because mandant and bestnr form the key.
        /// </summary>
        public IList<Bkop> HoleBkopFuerBestellnummer(ServerParameter parameter, int bestellNr)
        {
            var statement = _SqlHoleBkopFuerbestellNr;
            var parameters = new[]
            {
                Abfragen.ErzeugeParameter("@BkopMandant", parameter.Mandant),
                Abfragen.ErzeugeParameter("@bkopBestnr", bestellNr)
            };

            return _FuehreSqlStatementAus(parameter, parameters, statement);
        }

        /// <summary>
        /// Returns the MAX result mapped into Bkop objects. The statement yields only the
        /// bkop_bestnr column, and for an empty mandant that value is NULL.
        /// </summary>
        public IList<Bkop> HoleDieGroessteBestellnummer(ServerParameter parameter)
        {
            var statement = _SqlHoleDieGroessteBestellnummer;
            var parameters = new[]
            {
                Abfragen.ErzeugeParameter("@BkopMandant", parameter.Mandant)
            };

            return _FuehreSqlStatementAus(parameter, parameters, statement);
        }

        /// <summary>
        /// Finds the most recently ordered open row that exactly matches supplier, beig, lieferort,
        /// season and distribution key. A null key requires the column to be NULL. Returns null
        /// when nothing matches.
        /// </summary>
        public Bkop HoleJuengsteOffeneAuftragMitSaisonUndLieferort(
            ServerParameter serverParameter, int keyLief, string bkopBeig, int? keyFiliLieferort, int? keySaison, int? keyVert)
        {
            var statement = _SqlHoleJuengstenOffenenAuftragMitBeigUndSais;
            var parameters = new[]
            {
                Abfragen.ErzeugeParameter("@BkopMandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@BkopKeyLief", keyLief),
                Abfragen.ErzeugeParameter("@BkopBeig", bkopBeig)
            };


            // Each placeholder becomes either an IS NULL test or an equality test. Example:
            // keySaison 4 gives "AND bkop_key_saison = @BkopKeySaison", while null gives "AND
            // bkop_key_saison IS NULL".
            statement = statement.Replace("<<BkopKeyFiliLieferort>>", keyFiliLieferort == null ? "AND bkop_key_fili_lieferort IS NULL" : "AND bkop_key_fili_lieferort = @BkopKeyFiliLieferort");
            statement = statement.Replace("<<BkopKeySaison>>", keySaison == null ? "AND bkop_key_saison IS NULL" : "AND bkop_key_saison = @BkopKeySaison");
            statement = statement.Replace("<<BkopVerteilschluessel>>", keyVert == null ? "AND bkop_key_vert IS NULL" : "AND bkop_key_vert = @BkopKeyVert");


            // Parameters are added only for non-null keys, which keeps the parameter list in step
            // with the equality conditions inserted above.
            var paramList = parameters.ToList();
            if (keyFiliLieferort != null)
            {
                paramList.Add(Abfragen.ErzeugeParameter("@BkopKeyFiliLieferort", keyFiliLieferort));
            }

            if (keySaison != null)
            {
                paramList.Add(Abfragen.ErzeugeParameter("@BkopKeySaison", keySaison));
            }

            if (keyVert != null)
            {
                paramList.Add(Abfragen.ErzeugeParameter("@BkopKeyVert", keyVert));
            }

            parameters = paramList.ToArray();

            var juengsterOffenerAuftrag = _FuehreSqlStatementAus(serverParameter, parameters, statement);

            return juengsterOffenerAuftrag.FirstOrDefault();
        }

        /// <summary>
        /// Changes the supplier on all rows of the mandant that carry this order number. The
        /// returned object holds any execution error.
        /// </summary>
        public FehlerObjekt AktualisiereLieferant(ServerParameter serverParameter, string auftragsnummer, int keyLief)
        {
            _PruefeServerParameter(serverParameter);

            AktuelleFehlermeldungen = new FehlerObjekt();
            try
            {
                var parameters = new[]{
                                           Abfragen.ErzeugeParameter("@BkopMandant", serverParameter.Mandant),
                                           Abfragen.ErzeugeParameter("@BkopAuftragsnr", auftragsnummer),
                                           Abfragen.ErzeugeParameter("@BkopKeylief", keyLief)
                };
                Abfragen.FuehreStatementAus(serverParameter, this._SqlUpdateLieferant, parameters);
            }
            catch (Exception e)
            {
                _ErweitereAktuelleFehlermeldungenUm("Unbekannter Fehler:\r\n" + e.Message);
            }
            return AktuelleFehlermeldungen;
        }

        /// <summary>
        /// Only the art and the edit date are written, and no editor is bound because
        /// _SqlUpdateArtEdi does not set it.
        /// </summary>
        public IEnumerable<Fehler> AktualisiereArtEdiPdf(ServerParameter serverParameter, 
                                                         int bestellNr, byte? artEdiPdf)
        {
            _PruefeServerParameter(serverParameter);

            AktuelleFehlermeldungen = new FehlerObjekt();
            try
            {
                var parameters = new[]
                    {
                        Abfragen.ErzeugeParameter("@BkopMandant", serverParameter.Mandant),
                        Abfragen.ErzeugeParameter("@BkopBestnr", bestellNr),
                        Abfragen.ErzeugeParameter("@BkopEditdat", _AktuelleUhrzeit()),
                        Abfragen.ErzeugeParameter("@BkopArtEdiPdf", artEdiPdf)
                    };
                Abfragen.FuehreStatementAus(serverParameter, this._SqlUpdateArtEdi, parameters);
            }
            catch (Exception e)
            {
                _ErweitereAktuelleFehlermeldungenUm("Unbekannter Fehler:\r\n" + e.Message);
            }

            return AktuelleFehlermeldungen.Fehlermeldungen;
        }

        /// <summary>
        /// Supplies the standard statements for select, insert, update and delete. Their parameter
        /// names match the lists built in _ErstelleParameterListeFuerSpeicherung and
        /// _ErstelleParameterListeFuerLoeschung.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Uses @Mandant, not @BkopMandant as the key-based statements do.
            _SqlSelectAlle =
                "SELECT * FROM dbo.bkop WHERE bkop_mandant = @Mandant";
            _SqlSelectEinen =
                "SELECT * FROM dbo.bkop WHERE bkop_mandant = @BkopMandant " +
                "  AND bkop_bestnr = @BkopBestnr";
            _SqlDelete =
                "DELETE FROM dbo.bkop WHERE bkop_mandant = @BkopMandant " +
                "  AND bkop_bestnr = @BkopBestnr";
            // Writes every non-key column of the row identified by mandant and bestnr, so values
            // left unset in the Bkop object overwrite the stored ones.
            _SqlUpdate = @" UPDATE dbo.bkop
    SET bkop_org_bestnr = @BkopOrgBestnr,
        bkop_best_datei = @BkopBestDatei,
        bkop_key_lief = @BkopKeyLief,
        bkop_fili_mitgnr = @BkopFiliMitgnr,
        bkop_bestart = @BkopBestart,
        bkop_bestellt = @BkopBestellt,
        bkop_gedruckt = @BkopGedruckt,
        bkop_bestmodus = @BkopBestmodus,
        bkop_ueberm = @BkopUeberm,
        bkop_ihrz = @BkopIhrz,
        bkop_unsz = @BkopUnsz,
        bkop_memo = @BkopMemo,
        bkop_statusBEST = @BkopStatusBEST,
        bkop_statusWE = @BkopStatusWE,
        bkop_Auftragsnr = @BkopAuftragsnr,
        bkop_editor = @BkopEditor,
        bkop_editdat = @BkopEditdat,
        bkop_Stat_Lief = @BkopStatLief,
        bkop_Auftrag_Lief = @BkopAuftragLief,
        bkop_beig = @BkopBeig,
        bkop_key_saison = @BkopKeySaison,
        bkop_key_fili_Lieferort = @BkopKeyFiliLieferort,
        bkop_vk_update = @BkopVkUpdate,
        bkop_vorl_auftrag = @BkopVorlAuftrag,
        bkop_auftrag_edi = @BkopAuftragEdi,
        bkop_hinweis = @BkopHinweis,
        bkop_key_vert = @BkopKeyVert,
        bkop_art_edi = @BkopArtEdi,
        bkop_filialauftrag = @BkopFilialauftrag
 WHERE bkop_mandant = @BkopMandant
   AND bkop_bestnr = @BkopBestnr";
            // Inserts all 31 columns. Both keys must already be set in the element, because bestnr
            // is bound like any other value.
            _SqlInsert = @"INSERT dbo.bkop (bkop_mandant, bkop_bestnr, bkop_org_bestnr, bkop_best_datei,
  bkop_key_lief, bkop_fili_mitgnr, bkop_bestart, bkop_bestellt,
  bkop_gedruckt, bkop_bestmodus, bkop_ueberm, bkop_ihrz,
  bkop_unsz, bkop_memo, bkop_statusBEST, bkop_statusWE,
  bkop_Auftragsnr, bkop_editor, bkop_editdat, bkop_Stat_Lief,
  bkop_Auftrag_Lief, bkop_beig, bkop_key_saison, bkop_key_fili_Lieferort,
  bkop_vk_update, bkop_vorl_auftrag, bkop_auftrag_edi, bkop_hinweis,
  bkop_key_vert, bkop_art_edi, bkop_filialauftrag)
VALUES (@BkopMandant, @BkopBestnr, @BkopOrgBestnr, @BkopBestDatei,
  @BkopKeyLief, @BkopFiliMitgnr, @BkopBestart, @BkopBestellt,
  @BkopGedruckt, @BkopBestmodus, @BkopUeberm, @BkopIhrz,
  @BkopUnsz, @BkopMemo, @BkopStatusBEST, @BkopStatusWE,
  @BkopAuftragsnr, @BkopEditor, @BkopEditdat, @BkopStatLief,
  @BkopAuftragLief, @BkopBeig, @BkopKeySaison, @BkopKeyFiliLieferort,
  @BkopVkUpdate, @BkopVorlAuftrag, @BkopAuftragEdi, @BkopHinweis,
  @BkopKeyVert, @BkopArtEdi, @BkopFilialauftrag)";

            // Starts from all rows of one mandant and, like _SqlSelectAlle, uses @Mandant.
            _SqlDeleteFuerFilter =
                "DELETE FROM dbo.bkop WHERE bkop_mandant = @Mandant";
        }

        /// <summary>
        /// Only the mandant is checked: a value of zero or below throws an ArgumentException
        /// without a message. A bestnr of 0 passes this check.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Bkop element)
        {
            if (element.bkop_mandant <= 0)
                throw new ArgumentException();
        }

        /// <summary>
        /// Maps every column to the matching property, using nullable target types where the column
        /// can be NULL. Status is set to Gespeichert so that a freshly loaded object counts as
        /// already stored.
        /// </summary>
        public override Bkop ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Bkop
            {
                //Schluesselfelder mit _Ermittle ermitteln
                bkop_mandant = _ErmittleWert<byte>(datensatz, "bkop_mandant"),
                bkop_bestnr = _ErmittleWert<int>(datensatz, "bkop_bestnr"),
                //Null-Sicher
                bkop_org_bestnr = _ErmittleWert<int?>(datensatz, "bkop_org_bestnr"),
                bkop_best_datei = _ErmittleWert<string>(datensatz, "bkop_best_datei"),
                bkop_key_lief = _ErmittleWert<int>(datensatz, "bkop_key_lief"),
                bkop_fili_mitgnr = _ErmittleWert<string>(datensatz, "bkop_fili_mitgnr"),
                bkop_bestart = _ErmittleWert<Byte>(datensatz, "bkop_bestart"),
                bkop_bestellt = _ErmittleWert<DateTime>(datensatz, "bkop_bestellt"),
                bkop_gedruckt = _ErmittleWert<DateTime?>(datensatz, "bkop_gedruckt"),
                bkop_bestmodus = _ErmittleWert<byte?>(datensatz, "bkop_bestmodus"),
                bkop_ueberm = _ErmittleWert<Byte>(datensatz, "bkop_ueberm"),
                bkop_ihrz = _ErmittleWert<string>(datensatz, "bkop_ihrz"),
                bkop_unsz = _ErmittleWert<string>(datensatz, "bkop_unsz"),
                bkop_memo = _ErmittleWert<string>(datensatz, "bkop_memo"),
                bkop_statusbest = _ErmittleWert<Byte>(datensatz, "bkop_statusBEST"),
                bkop_statuswe = _ErmittleWert<Byte>(datensatz, "bkop_statusWE"),
                bkop_auftragsnr = _ErmittleWert<string>(datensatz, "bkop_Auftragsnr"),
                bkop_editor = _ErmittleWert<Int16>(datensatz, "bkop_editor"),
                bkop_editdat = _ErmittleWert<DateTime>(datensatz, "bkop_editdat"),
                bkop_stat_lief = _ErmittleWert<string>(datensatz, "bkop_Stat_Lief"),
                bkop_auftrag_lief = _ErmittleWert<string>(datensatz, "bkop_Auftrag_Lief"),
                bkop_beig = _ErmittleWert<string>(datensatz, "bkop_beig"),
                bkop_key_saison = _ErmittleWert<short?>(datensatz, "bkop_key_saison"),
                bkop_key_fili_lieferort = _ErmittleWert<int?>(datensatz, "bkop_key_fili_Lieferort"),
                bkop_vk_update = _ErmittleWert<bool>(datensatz, "bkop_vk_update"),
                bkop_vorl_auftrag = _ErmittleWert<bool>(datensatz, "bkop_vorl_auftrag"),
                bkop_auftrag_edi = _ErmittleWert<string>(datensatz, "bkop_auftrag_edi"),
                bkop_hinweis = _ErmittleWert<string>(datensatz, "bkop_hinweis"),
                bkop_key_vert = _ErmittleWert<int?>(datensatz, "bkop_key_vert"),
                bkop_art_edi = _ErmittleWert<Byte?>(datensatz, "bkop_art_edi"),
                bkop_filialauftrag = _ErmittleWert<bool>(datensatz, "bkop_filialauftrag"),
                Status = ElementStatus.Gespeichert
            };
        }

        /// <summary>
        /// Both insert and update use this one list, so every name here must appear in _SqlInsert
        /// and _SqlUpdate.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Bkop element)
        {
            return new[] 
            {
               Abfragen.ErzeugeParameter("@BkopMandant", element.bkop_mandant),
               Abfragen.ErzeugeParameter("@BkopBestnr", element.bkop_bestnr),
               Abfragen.ErzeugeParameter("@BkopOrgBestnr", element.bkop_org_bestnr),
               Abfragen.ErzeugeParameter("@BkopBestDatei", element.bkop_best_datei),
               Abfragen.ErzeugeParameter("@BkopKeyLief", element.bkop_key_lief),
               Abfragen.ErzeugeParameter("@BkopFiliMitgnr", element.bkop_fili_mitgnr),
               Abfragen.ErzeugeParameter("@BkopBestart", element.bkop_bestart),
               Abfragen.ErzeugeParameter("@BkopBestellt", element.bkop_bestellt),
               Abfragen.ErzeugeParameter("@BkopGedruckt", element.bkop_gedruckt),
               Abfragen.ErzeugeParameter("@BkopBestmodus", element.bkop_bestmodus),
               Abfragen.ErzeugeParameter("@BkopUeberm", element.bkop_ueberm),
               Abfragen.ErzeugeParameter("@BkopIhrz", element.bkop_ihrz),
               Abfragen.ErzeugeParameter("@BkopUnsz", element.bkop_unsz),
               Abfragen.ErzeugeParameter("@BkopMemo", element.bkop_memo),
               Abfragen.ErzeugeParameter("@BkopStatusBEST", element.bkop_statusbest),
               Abfragen.ErzeugeParameter("@BkopStatusWE", element.bkop_statuswe),
               Abfragen.ErzeugeParameter("@BkopAuftragsnr", element.bkop_auftragsnr),
               Abfragen.ErzeugeParameter("@BkopEditor", element.bkop_editor),
               Abfragen.ErzeugeParameter("@BkopEditdat", element.bkop_editdat),
               Abfragen.ErzeugeParameter("@BkopStatLief", element.bkop_stat_lief),
               Abfragen.ErzeugeParameter("@BkopAuftragLief", element.bkop_auftrag_lief),
               Abfragen.ErzeugeParameter("@BkopBeig", element.bkop_beig),
               Abfragen.ErzeugeParameter("@BkopKeySaison", element.bkop_key_saison),
               Abfragen.ErzeugeParameter("@BkopKeyFiliLieferort", element.bkop_key_fili_lieferort),
               Abfragen.ErzeugeParameter("@BkopVkUpdate", element.bkop_vk_update),
               Abfragen.ErzeugeParameter("@BkopVorlAuftrag", element.bkop_vorl_auftrag),
               Abfragen.ErzeugeParameter("@BkopAuftragEdi", element.bkop_auftrag_edi),
               Abfragen.ErzeugeParameter("@BkopHinweis", element.bkop_hinweis),
               Abfragen.ErzeugeParameter("@BkopKeyVert", element.bkop_key_vert),
               Abfragen.ErzeugeParameter("@BkopArtEdi", element.bkop_art_edi),
               Abfragen.ErzeugeParameter("@BkopFilialauftrag", element.bkop_filialauftrag)
            };
        }

        /// <summary>
        /// Binds only the two key values used by _SqlDelete.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Bkop element)
        {
            return new[] 
            {
               Abfragen.ErzeugeParameter("@BkopMandant", element.bkop_mandant),
               Abfragen.ErzeugeParameter("@BkopBestnr", element.bkop_bestnr)
            };
        }

        /// <summary>
        /// Setzt die Fehlermeldungen, die bei einer Änderung oder Anlage des Datenobejktes
        /// in der Datenbank auftreten könnten.
        /// </summary>
        /// <param name="element">Das Datenobjekt, das geändert werden soll</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Bkop element)
        {
            // Replaces any earlier messages with the result of BkopPruefung.Pruefe for this
            // element.
            AktuelleFehlermeldungen = new BkopPruefung().Pruefe(element);
        }


        #endregion // Abstrakte Methoden von DatenMapper
    }
}
