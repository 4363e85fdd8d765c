/*
 * Reads and writes purchase order position rows of table dbo.bpar as Bpar objects; the DatenMapper
 * base runs the generic select, insert, update and delete work from the SQL strings and parameter
 * lists set up here. ErzeugePositionFuer turns a booking into one new position: it checks the
 * booking, asks the database for the next running number, writes that number back onto the booking
 * and saves a Bpar built from the booking's first position. Other methods summarise open
 * quantities in dbo.bpag into a next delivery date and distribution text, list positions by
 * whether a dbo.bpla entry with a supplier order number exists, and mark an order's positions as
 * touched by an EDI file. The SQL fields and AktuelleFehlermeldungen are instance state shared
 * across these calls.
 */
namespace ElvoNex.Implementationen.Buchungen
{
    using ElvoNex.Datenzugriff;
    using ElvoNex.Resourcen;
    using global::GlobaleDefinitionen;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;

    public class BparMapper : DatenMapper<Bpar>, IBparMapper
    {
        /// <summary>
        /// Filled only by _DefiniereZusaetzlicheSqlStatements, like the other statement fields
        /// below; each stays null until that method has run.
        /// </summary>
        private string _SqlUpdateMitEdiDateiInfos;
        private string _SqlSelectNeueLfdNr;
        private string _SqlSelectNaechsterLiefertermin;
        private string _SqlSelectKennzahlenWerte;
        private string _SqlHoleAlleFuerAuftragsNrLieferant;
        private string _SqlHoleAlleOhneAuftragsNrLieferant;

        /// <summary>
        /// Reports failures through the returned FehlerObjekt instead of throwing; a fresh error
        /// object is created per call, so errors from earlier calls are not carried along.
        /// </summary>
        public FehlerObjekt AktualisiereEdiDateiInfos(ServerParameter serverParameter, int bestNr, string bestDatei)
        {
            // Runs before the try block, so anything it raises reaches the caller instead of
            // becoming an error entry.
            _PruefeServerParameter(serverParameter);

            AktuelleFehlermeldungen = new FehlerObjekt();

            try
            {
                // Taken once so that every position updated by the statement gets the same edit
                // timestamp.
                var now = DateTime.Now;
                var parameterListe = new []
                {
                    Abfragen.ErzeugeParameter("@BparMandant", serverParameter.Mandant),
                    Abfragen.ErzeugeParameter("@BparBestnr", bestNr),
                    Abfragen.ErzeugeParameter("@BparEditdat", now),
                    Abfragen.ErzeugeParameter("@BparEditor", serverParameter.Editor)
                };

                // One statement updates every position of the order number for the client, not a
                // single row.
                Abfragen.FuehreStatementAus(serverParameter, _SqlUpdateMitEdiDateiInfos, parameterListe, CommandType.Text);
            }
            catch (Exception ex)
            {
                // The message is kept and the exception swallowed; the caller must inspect the
                // returned object to notice the failure.
                _ErweitereAktuelleFehlermeldungenUm("Unbekannter Fehler:\r\n" + ex.Message);
            }

            return AktuelleFehlermeldungen;
        }

        /// <summary>
        /// Creates at most one position per booking: the booking must carry positions and still
        /// have LfdNr -1. The running number is written onto the booking before saving, so a second
        /// call with the same booking returns early.
        /// </summary>
        public void ErzeugePositionFuer(IBuchungDispoPlus buchung)
        {
            // Validity is checked first so that a null booking is rejected before its LfdNr is
            // read.
            if (_BuchungIstUngueltig(buchung) || _MussKeinePositionErzeugtWerden(buchung)) 
            { 
                return;
            }

            _Aktualisiere(buchung);

            _ErzeugeNeuenSatzFuer(buchung);
        }

        private bool _MussKeinePositionErzeugtWerden(IBuchungDispoPlus buchung)
        {
            // -1 marks a booking that has no running number yet; any other value means its
            // position already exists.
            return buchung.LfdNr != -1;
        }

        private bool _BuchungIstUngueltig(IBuchungDispoPlus buchung)
        {
            // Null booking, null position list and empty list are all treated as invalid and end
            // the call silently.
            return buchung == null || buchung.Positionen == null || !buchung.Positionen.Any();
        }

        private void _Aktualisiere(IBuchungDispoPlus buchung)
        {
            // Mutates the caller's booking; the new number is then copied into the saved row by
            // _ErzeugeNeueBestellPosition.
            buchung.LfdNr = _ErmittleNaechsteLaufendeNummerFuer(buchung);
        }

        /// <summary>
        /// Returns MAX(bpar_lfd_nr) + 1 for the order, or 1 when the order has no positions yet.
        /// Example: existing numbers 1, 2 and 5 give 6.
        /// </summary>
        private short _ErmittleNaechsteLaufendeNummerFuer(IBuchungDispoPlus buchung)
        {
            short laufendeNummer;
            try
            {
                var parameterListe = _ErzeugeParameterFuerNeueLfdNr(buchung);

                var ergebnis = Abfragen.ErmittleWertAusStatement(buchung.Parameter, _SqlSelectNeueLfdNr, parameterListe, CommandType.Text);
                // The scalar result is parsed from its text form, so a value above 32767 or a null
                // result fails here and is reported as the resource error below.
                if (!short.TryParse(ergebnis.ToString(), out laufendeNummer))
                {
                    throw new Exception("Fehler beim Wandeln des Abfrageergebnis: " + ergebnis);
                }
            }
            catch (Exception ex)
            {
                // The original exception is logged under the user id with the tag "IPOS"; the
                // thrown InvalidDataException carries only the localized message with the order
                // number.
                LogSchreiber.SchreibeException(ex, buchung.Parameter.UserId, "IPOS");
                var fehlerMeldung = string.Format(StaticsResourcen.Resourcen["BparMapper_DieNeueLaufendeNummerFuerBestellung_xyz_KonnteNichtErmitteltWerden"], buchung.Bestellnummer);
                throw new InvalidDataException(fehlerMeldung);
            }

            return laufendeNummer;
        }

        /// <summary>
        /// Only client and order number are passed, matching the two placeholders of
        /// _SqlSelectNeueLfdNr.
        /// </summary>
        private IDataParameter[] _ErzeugeParameterFuerNeueLfdNr(IBuchungDispoPlus buchung)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@BparMandant", buchung.Parameter.Mandant),
                Abfragen.ErzeugeParameter("@BparBestnr", buchung.Bestellnummer)
            };
        }

        private void _ErzeugeNeuenSatzFuer(IBuchungDispoPlus buchung)
        {
            var position = _ErzeugeNeueBestellPosition(buchung);

            Speichere(buchung.Parameter, position);
        }

        /// <summary>
        /// Only Positionen[0] is used; any further positions of the booking are not written. Null
        /// name and description become empty strings, and all status, reminder and confirmation
        /// fields start at 0 or null.
        /// </summary>
        private static Bpar _ErzeugeNeueBestellPosition(IBuchungDispoPlus buchung)
        {
            // Safe only because _BuchungIstUngueltig has already rejected an empty position list.
            var buchungPosition = buchung.Positionen[0];
            // Status is set to Neu here, whereas rows read by ErzeugeDatenObjektAus get Normal.
            var position = new Bpar
            {
                bpar_lfd_nr = buchung.LfdNr,
                bpar_mandant = buchung.Parameter.Mandant,
                bpar_key_aaus = buchung.KeyAaus,
                bpar_key_agru = buchung.KeyAgru,
                bpar_bestnr = buchung.Bestellnummer,
                bpar_liefzeit = buchung.Liefertermin,
                bpar_fs_name = buchungPosition.FsName ?? string.Empty,
                bpar_fs_anzahl = buchungPosition.FsAnzahl,
                bpar_fs_nr = 0,
                bpar_bestaetigt = null,
                bpar_status = 0,
                bpar_statusbest = 0,
                bpar_statuswe = 0,
                bpar_liefzeit_neu = string.Empty,
                bpar_fixterm = false,
                bpar_waer = buchung.Waehrung,
                bpar_kurs = buchungPosition.Kurs,
                bpar_mahnung1 = null,
                bpar_mahnung2 = null,
                bpar_mahnung3 = null,
                bpar_vorank = null,
                bpar_memo = string.Empty,
                bpar_valuta = 0,
                bpar_stat_lief = null,
                bpar_fs_bez = buchungPosition.FsBez ?? string.Empty,
                bpar_fs_eannr = buchung.FsEan,
                bpar_katalognr = buchung.Katalognummer,
                bpar_key_fili_lieferung = buchungPosition.KeyFiliLieferung,
                Status = ElementStatus.Neu
            };
            return position;
        }

        public DateTime? HoleNaechstenLiefertermin(ServerParameter parameter, int keyAgru, byte keyAaus)
        {
            return _ErmittleNaechsterLiefertermin(parameter, keyAgru, keyAaus);
        }

        /// <summary>
        /// Returns the earliest open delivery date, preferring today and later over overdue dates.
        /// Example: open rows dated yesterday, in 5 days and in 10 days give the date in 5 days; if
        /// only yesterday's row is open, that date is returned.
        /// </summary>
        private DateTime? _ErmittleNaechsterLiefertermin(ServerParameter serverParameter, int keyAgru, byte keyAaus)
        {
            DateTime liefertermin;
            var parameterListe = _ErzeugeParameterFuerNaechsterLiefertermin(serverParameter, keyAgru, keyAaus);
            var ergebnis = Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectNaechsterLiefertermin, parameterListe, CommandType.Text);

            // No value means no open bpag row matched, which is reported as null rather than as an
            // error.
            if (ergebnis == null)
            {
                return null;
            }

            // A value whose text does not parse as a date, such as a database null, also yields
            // null.
            if (!DateTime.TryParse(ergebnis.ToString(), out liefertermin))
            {
                return null;
            }

            return liefertermin;
        }

        public KennzahlenWerteBpar HoleKennzahlenWerte(ServerParameter parameter, int keyAgru, byte keyAaus)
        {
            return _ErmittleKennzahlen(parameter, keyAgru, keyAaus);
        }

        /// <summary>
        /// Returns null when no reader is obtained, but an empty KennzahlenWerteBpar when the query
        /// yields no row, so callers see two different "nothing found" results.
        /// </summary>
        private KennzahlenWerteBpar _ErmittleKennzahlen(ServerParameter serverParameter, int keyAgru, byte keyAaus)
        {
            var parameterListe = _ErzeugeParameterFuerNaechsterLiefertermin(serverParameter, keyAgru, keyAaus);
            var reader = Abfragen.ErstelleReader(serverParameter, _SqlSelectKennzahlenWerte, parameterListe, CommandType.Text);

            if(reader == null)
            {
                return null;
            }

            var result = new KennzahlenWerteBpar();
            // Only the first row is used. It is the future-first, earliest-date group chosen by
            // the query's ordering. The reader is closed even when reading a row fails.
            try
            {
                // The loop body runs at most once because of the break.
                while (reader.Read())
                {
                    result = _Erzeuge(reader);
                    break;
                }
            }
            finally
            {
                reader.Close();
            }

            return result;
        }

        /// <summary>
        /// The distribution columns come from a LEFT JOIN and may be null; in that case
        /// NaechsteVerteilung stays an empty string.
        /// </summary>
        private KennzahlenWerteBpar _Erzeuge(IDataReader reader)
        {
            var naechsterLiefertermin = Abfragen.ErmittleWert<DateTime?>(reader, "bpag_liefzeit");
            var vert_vert = Abfragen.ErmittleWert<int?>(reader, "vert_vert");
            var vert_bez = Abfragen.ErmittleWert<string>(reader, "vert_bez");
            var vert_manuelle_eingabe = Abfragen.ErmittleWert<bool>(reader, "vert_manuelle_eingabe");

            var naechsteVerteilung = string.Empty;
            // Both number and a non-blank description are needed before any text is built.
            if(vert_vert.HasValue && !string.IsNullOrWhiteSpace(vert_bez))
            {
                // Manually entered distributions show only their description; otherwise number and
                // description are joined, e.g. 3 and "Nord" give "3 Nord".
                naechsteVerteilung = vert_manuelle_eingabe ? vert_bez : string.Format("{0} {1}", vert_vert, vert_bez);
            }

            var result = new KennzahlenWerteBpar
            {
                NaechsterLiefertermin = naechsterLiefertermin,                
                NaechsteVerteilung = naechsteVerteilung
            };

            return result;
        }

        /// <summary>
        /// Shared by the delivery date and key figure queries, which use the same three
        /// placeholders.
        /// </summary>
        private IDataParameter[] _ErzeugeParameterFuerNaechsterLiefertermin(ServerParameter parameter, int keyAgru, byte keyAaus)
        {
            return new[]
            {
                Abfragen.ErzeugeParameter("@BparMandant", parameter.Mandant),
                Abfragen.ErzeugeParameter("@BparKeyAgru", keyAgru),
                Abfragen.ErzeugeParameter("@BparKeyAaus", keyAaus)
            };
        }

        /// <summary>
        /// Sets up the statements that go beyond the generic ones; it also assigns _SqlSelectAlle
        /// with the same text as _DefiniereGenerierteSqlStatements.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectAlle =
                "SELECT *" +
                " FROM dbo.bpar" +
                " WHERE bpar_mandant = @Mandant";

            // bpar_statusWE moves from 0 to 1 only; any other status value is kept as it is.
            _SqlUpdateMitEdiDateiInfos =
                "UPDATE dbo.BPAR" +
                "\r\n   SET bpar_statusWE = CASE bpar_statusWE WHEN 0 THEN 1 ELSE bpar_statusWE END," +
                "\r\n       bpar_editor   = @BparEditor," +
                "\r\n       bpar_editdat  = @BparEditdat" +
                "\r\n WHERE bpar_mandant  = @BparMandant" +
                "\r\n   AND bpar_bestnr   = @BparBestnr";

            // ISNULL turns the empty MAX of an order with no positions into 0, so numbering starts
            // at 1.
            _SqlSelectNeueLfdNr =
                "SELECT ISNULL(MAX(bpar_lfd_nr), 0) + 1 AS 'bpar_lfd_nr'" +
                "\r\n  FROM dbo.bpar" +
                "\r\n WHERE bpar_mandant  = @BparMandant" +
                "\r\n   AND bpar_bestnr   = @BparBestnr";

            // Groups open bpag rows into future and past (by comparison with today's date without
            // time, via style 104) and by distribution; ORDER BY 2 DESC, 1 puts future groups
            // first and then the earliest date, and TOP 1 keeps that group.
            _SqlSelectKennzahlenWerte =
@"
SELECT TOP 1 MIN(bpag_liefzeit) AS 'bpag_liefzeit', CASE WHEN bpag_liefzeit >= CONVERT(DATE, CONVERT(CHAR(10), GETDATE(), 104), 104) THEN 1 ELSE 0 END AS Zukunft,
       vert_vert, vert_bez, vert_manuelle_eingabe
    FROM dbo.bpag
    JOIN dbo.bpar ON bpar_bestnr = bpag_bestnr AND bpar_lfd_nr = bpag_lfd_nr AND bpar_mandant = bpag_mandant AND bpar_key_agru = bpag_key_agru AND bpar_key_aaus = bpag_key_aaus
    LEFT JOIN dbo.vert ON vert_mandant = bpar_mandant AND vert_key_vert = bpag_key_vert
    WHERE bpag_mandant  = @BparMandant
        AND bpag_key_agru = @BparKeyAgru
        AND bpag_key_aaus = @BparKeyAaus
		AND bpag_statusWE < 4 
        AND bpag_menge - bpag_eing_menge > 0
GROUP BY CASE WHEN bpag_liefzeit >= CONVERT(DATE, CONVERT(CHAR(10), GETDATE(), 104), 104) THEN 1 ELSE 0 END, vert_vert, vert_bez, vert_manuelle_eingabe
ORDER BY 2 DESC, 1
";

            // Same future-first, earliest-date selection as the key figure query, without the join
            // to bpar and vert.
            _SqlSelectNaechsterLiefertermin =
                @"
SELECT TOP 1 MIN(bpag_liefzeit), CASE WHEN bpag_liefzeit >= CONVERT(DATE, CONVERT(CHAR(10), GETDATE(), 104), 104) THEN 1 ELSE 0 END AS Zukunft
    FROM dbo.bpag
    WHERE bpag_mandant  = @BparMandant
        AND bpag_key_agru = @BparKeyAgru
        AND bpag_key_aaus = @BparKeyAaus
		AND bpag_statusWE < 4 
        AND bpag_menge - bpag_eing_menge > 0
GROUP BY CASE WHEN bpag_liefzeit >= CONVERT(DATE, CONVERT(CHAR(10), GETDATE(), 104), 104) THEN 1 ELSE 0 END
ORDER BY 2 DESC, 1
";
            // Selects positions for which, for one of their joined bpag rows, a bpla row with the
            // same key and branch carries the given supplier order number. DISTINCT removes
            // duplicates caused by several bpag rows per position; bpar_memo is read as
            // VARCHAR(8000), so longer content is cut.
            _SqlHoleAlleFuerAuftragsNrLieferant =
@"
SELECT DISTINCT bpar_lfd_nr, bpar_key_aaus, bpar_mandant, bpar_key_agru, bpar_bestnr, bpar_liefzeit, bpar_fs_name, bpar_fs_anzahl, bpar_fs_nr, bpar_bestaetigt, 
bpar_status, bpar_statusBEST, bpar_statusWE, bpar_liefzeit_neu, bpar_fixterm, bpar_waer, bpar_kurs, bpar_mahnung1, bpar_mahnung2, bpar_mahnung3, bpar_vorank, 
CONVERT(VARCHAR(8000), bpar_memo) AS bpar_memo, bpar_editor, bpar_editdat, bpar_timestamp, bpar_Valuta, bpar_Stat_Lief, bpar_fs_Bez, bpar_fs_EANNr, bpar_katalognr, bpar_key_fili_lieferung 
  FROM dbo.bpar 
  JOIN dbo.bpag
    ON bpag_mandant  = bpar_mandant
   AND bpag_key_agru = bpar_key_agru
   AND bpag_key_aaus = bpar_key_aaus
   AND bpag_bestnr   = bpar_bestnr
   AND bpag_lfd_nr   = bpar_lfd_nr
 WHERE bpar_mandant = @Mandant
   AND EXISTS (SELECT * FROM dbo.bpla 
                WHERE bpla_mandant  = bpar_mandant 
                  AND bpla_bestnr   = bpar_bestnr 
                  AND bpla_lfd_nr   = bpar_lfd_nr 
                  AND bpla_key_agru = bpar_key_agru 
                  AND bpla_key_aaus = bpar_key_aaus
                  AND bpla_key_fili = bpag_key_fili 
                  AND bpla_auftragsnr_lieferant = @AuftragsNrLieferant)
";

            // Selects positions where at least one joined bpag branch has no bpla row at all;
            // DISTINCT collapses the per-branch matches into one row per position.
            _SqlHoleAlleOhneAuftragsNrLieferant =
            @"
SELECT DISTINCT bpar_lfd_nr, bpar_key_aaus, bpar_mandant, bpar_key_agru, bpar_bestnr, bpar_liefzeit, bpar_fs_name, bpar_fs_anzahl, bpar_fs_nr, bpar_bestaetigt, 
bpar_status, bpar_statusBEST, bpar_statusWE, bpar_liefzeit_neu, bpar_fixterm, bpar_waer, bpar_kurs, bpar_mahnung1, bpar_mahnung2, bpar_mahnung3, bpar_vorank, 
CONVERT(VARCHAR(8000), bpar_memo) AS bpar_memo, bpar_editor, bpar_editdat, bpar_timestamp, bpar_Valuta, bpar_Stat_Lief, bpar_fs_Bez, bpar_fs_EANNr, bpar_katalognr, bpar_key_fili_lieferung
  FROM dbo.bpar  
  JOIN dbo.bpag
    ON bpag_mandant  = bpar_mandant
   AND bpag_key_agru = bpar_key_agru
   AND bpag_key_aaus = bpar_key_aaus
   AND bpag_bestnr   = bpar_bestnr
   AND bpag_lfd_nr   = bpar_lfd_nr
 WHERE bpar_mandant = @Mandant
   AND NOT EXISTS (SELECT * FROM dbo.bpla 
                    WHERE bpla_mandant  = bpar_mandant 
                      AND bpla_bestnr   = bpar_bestnr 
                      AND bpla_lfd_nr   = bpar_lfd_nr 
                      AND bpla_key_agru = bpar_key_agru 
                      AND bpla_key_aaus = bpar_key_aaus
                      AND bpla_key_fili = bpag_key_fili)
";
        }
        public IList<Bpar> HoleAlleFuerAuftragsNrLieferant(ServerParameter parameter, IList<Filterkriterium> filter, string auftragsnr)
        {
            _WandleFilterkriterien(parameter, filter);
            _FilterWandler.Parameterliste.Add("@AuftragsNrLieferant", auftragsnr);

            var parameterArray = Abfragen.ErzeugeParameterAus(_FilterWandler.Parameterliste);
            // The filter is appended to the statement after the parameter array has been built
            // from the same list, so placeholders and values match.
            var sqlStatement = _ErgaenzeStatementUmFilter(_SqlHoleAlleFuerAuftragsNrLieferant);

            return _FuehreSqlStatementAus(parameter, parameterArray, sqlStatement);
        }

        public IList<Bpar> HoleAlleOhneAuftragsNrLieferant(ServerParameter parameter, IList<Filterkriterium> filter)
        {
            return _HoleAlleFuerFilter(parameter, filter, _SqlHoleAlleOhneAuftragsNrLieferant);
        }

        /// <summary>
        /// All key-based statements use the same five key columns, and
        /// _ErstelleParameterListeFuerLoeschung supplies exactly those five parameters.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {

            _SqlSelectAlle =
                "SELECT *" +
                " FROM dbo.bpar" +
                " WHERE bpar_mandant = @Mandant";
            _SqlSelectEinen =
                "SELECT *" +
                " FROM dbo.bpar" +
                " WHERE bpar_lfd_nr = @BparLfdNr" +
                "   AND bpar_key_aaus = @BparKeyAaus" +
                "   AND bpar_mandant = @BparMandant" +
                "   AND bpar_key_agru = @BparKeyAgru" +
                "   AND bpar_bestnr = @BparBestnr";
            _SqlDelete =
                "DELETE" +
                " FROM dbo.bpar" +
                " WHERE bpar_lfd_nr = @BparLfdNr" +
                "   AND bpar_key_aaus = @BparKeyAaus" +
                "   AND bpar_mandant = @BparMandant" +
                "   AND bpar_key_agru = @BparKeyAgru" +
                "   AND bpar_bestnr = @BparBestnr";
            // The five key columns appear only in the WHERE clause, so an update never changes a
            // row's key.
            _SqlUpdate =
                " UPDATE dbo.bpar" +
                "    SET bpar_liefzeit = @BparLiefzeit," +
                "        bpar_fs_name = @BparFsName," +
                "        bpar_fs_anzahl = @BparFsAnzahl," +
                "        bpar_fs_nr = @BparFsNr," +
                "        bpar_bestaetigt = @BparBestaetigt," +
                "        bpar_status = @BparStatus," +
                "        bpar_statusBEST = @BparStatusBEST," +
                "        bpar_statusWE = @BparStatusWE," +
                "        bpar_liefzeit_neu = @BparLiefzeitNeu," +
                "        bpar_fixterm = @BparFixterm," +
                "        bpar_waer = @BparWaer," +
                "        bpar_kurs = @BparKurs," +
                "        bpar_mahnung1 = @BparMahnung1," +
                "        bpar_mahnung2 = @BparMahnung2," +
                "        bpar_mahnung3 = @BparMahnung3," +
                "        bpar_vorank = @BparVorank," +
                "        bpar_memo = @BparMemo," +
                "        bpar_editor = @BparEditor," +
                "        bpar_editdat = @BparEditdat," +
                "        bpar_Valuta = @BparValuta," +
                "        bpar_Stat_Lief = @BparStatLief," +
                "        bpar_fs_Bez = @BparFsBez," +
                "        bpar_fs_EANNr = @BparFsEANNr," +
                "        bpar_katalognr = @BparKatalognr," +
                "        bpar_key_fili_lieferung = @BparKeyFiliLieferung" +
                " WHERE bpar_lfd_nr = @BparLfdNr" +
                "   AND bpar_key_aaus = @BparKeyAaus" +
                "   AND bpar_mandant = @BparMandant" +
                "   AND bpar_key_agru = @BparKeyAgru" +
                "   AND bpar_bestnr = @BparBestnr";
            // Lists all 30 columns in the same order as _ErstelleParameterListeFuerSpeicherung
            // builds its parameters.
            _SqlInsert =
                "INSERT dbo.bpar" +
                " (bpar_lfd_nr, bpar_key_aaus, bpar_mandant, bpar_key_agru, " +
                "  bpar_bestnr, bpar_liefzeit, bpar_fs_name, bpar_fs_anzahl, " +
                "  bpar_fs_nr, bpar_bestaetigt, bpar_status, bpar_statusBEST, " +
                "  bpar_statusWE, bpar_liefzeit_neu, bpar_fixterm, bpar_waer, " +
                "  bpar_kurs, bpar_mahnung1, bpar_mahnung2, bpar_mahnung3, " +
                "  bpar_vorank, bpar_memo, bpar_editor, bpar_editdat, " +
                "  bpar_Valuta, bpar_Stat_Lief, bpar_fs_Bez, bpar_fs_EANNr, " +
                "  bpar_katalognr, bpar_key_fili_lieferung)" +
                " VALUES (@BparLfdNr, @BparKeyAaus, @BparMandant, @BparKeyAgru, " +
                "  @BparBestnr, @BparLiefzeit, @BparFsName, @BparFsAnzahl, " +
                "  @BparFsNr, @BparBestaetigt, @BparStatus, @BparStatusBEST, " +
                "  @BparStatusWE, @BparLiefzeitNeu, @BparFixterm, @BparWaer, " +
                "  @BparKurs, @BparMahnung1, @BparMahnung2, @BparMahnung3, " +
                "  @BparVorank, @BparMemo, @BparEditor, @BparEditdat, " +
                "  @BparValuta, @BparStatLief, @BparFsBez, @BparFsEANNr, " +
                "  @BparKatalognr, @BparKeyFiliLieferung)";
            // Without added filter criteria this base clause covers every position of the client.
            _SqlDeleteFuerFilter =
                "DELETE" +
                " FROM dbo.bpar" +
                " WHERE bpar_mandant = @Mandant";
        }

        /// <summary>
        /// Requires positive running number, sub key and client; group key and order number are not
        /// checked here. A booking position still at LfdNr -1 would fail this check.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Bpar element)
        {
            if (element.bpar_lfd_nr <= 0 || 
                element.bpar_key_aaus <= 0 || 
                element.bpar_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Column names are matched in their database spelling, such as bpar_statusBEST and
        /// bpar_Valuta.
        /// </summary>
        public override Bpar ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Bpar
            {
                bpar_lfd_nr = _ErmittleWert<short>(datensatz, "bpar_lfd_nr"),
                bpar_key_aaus = _ErmittleWert<byte>(datensatz, "bpar_key_aaus"),
                bpar_mandant = _ErmittleWert<byte>(datensatz, "bpar_mandant"),
                bpar_key_agru = _ErmittleWert<int>(datensatz, "bpar_key_agru"),
                bpar_bestnr = _ErmittleWert<int>(datensatz, "bpar_bestnr"),
                bpar_liefzeit = _ErmittleWert<DateTime>(datensatz, "bpar_liefzeit"),
                bpar_fs_name = _ErmittleWert<string>(datensatz, "bpar_fs_name"),
                bpar_fs_anzahl = _ErmittleWert<int?>(datensatz, "bpar_fs_anzahl"),
                bpar_fs_nr = _ErmittleWert<byte?>(datensatz, "bpar_fs_nr"),
                bpar_bestaetigt = _ErmittleWert<DateTime?>(datensatz, "bpar_bestaetigt"),
                bpar_status = _ErmittleWert<byte>(datensatz, "bpar_status"),
                bpar_statusbest = _ErmittleWert<byte>(datensatz, "bpar_statusBEST"),
                bpar_statuswe = _ErmittleWert<byte>(datensatz, "bpar_statusWE"),
                bpar_liefzeit_neu = _ErmittleWert<string>(datensatz, "bpar_liefzeit_neu"),
                bpar_fixterm = _ErmittleWert<bool?>(datensatz, "bpar_fixterm"),
                bpar_waer = _ErmittleWert<string>(datensatz, "bpar_waer"),
                bpar_kurs = _ErmittleWert<decimal>(datensatz, "bpar_kurs"),
                bpar_mahnung1 = _ErmittleWert<DateTime?>(datensatz, "bpar_mahnung1"),
                bpar_mahnung2 = _ErmittleWert<DateTime?>(datensatz, "bpar_mahnung2"),
                bpar_mahnung3 = _ErmittleWert<DateTime?>(datensatz, "bpar_mahnung3"),
                bpar_vorank = _ErmittleWert<DateTime?>(datensatz, "bpar_vorank"),
                bpar_memo = _ErmittleWert<string>(datensatz, "bpar_memo"),
                bpar_editor = _ErmittleWert<short>(datensatz, "bpar_editor"),
                bpar_editdat = _ErmittleWert<DateTime>(datensatz, "bpar_editdat"),
                bpar_valuta = _ErmittleWert<int?>(datensatz, "bpar_Valuta"),
                bpar_stat_lief = _ErmittleWert<string>(datensatz, "bpar_Stat_Lief"),
                bpar_fs_bez = _ErmittleWert<string>(datensatz, "bpar_fs_Bez"),
                bpar_fs_eannr = _ErmittleWert<string>(datensatz, "bpar_fs_EANNr"),
                bpar_katalognr = _ErmittleWert<string>(datensatz, "bpar_katalognr"),
                bpar_key_fili_lieferung = _ErmittleWert<int?>(datensatz, "bpar_key_fili_lieferung"),
                Status = ElementStatus.Normal
            };
        }

        /// <summary>
        /// One parameter array serves both insert and update; its names must match the placeholders
        /// of _SqlInsert and _SqlUpdate.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Bpar element)
        {
            return new []
            {
                Abfragen.ErzeugeParameter("@BparLfdNr", element.bpar_lfd_nr),
                Abfragen.ErzeugeParameter("@BparKeyAaus", element.bpar_key_aaus),
                Abfragen.ErzeugeParameter("@BparMandant", element.bpar_mandant),
                Abfragen.ErzeugeParameter("@BparKeyAgru", element.bpar_key_agru),
                Abfragen.ErzeugeParameter("@BparBestnr", element.bpar_bestnr),
                Abfragen.ErzeugeParameter("@BparLiefzeit", element.bpar_liefzeit),
                Abfragen.ErzeugeParameter("@BparFsName", element.bpar_fs_name),
                Abfragen.ErzeugeParameter("@BparFsAnzahl", element.bpar_fs_anzahl),
                Abfragen.ErzeugeParameter("@BparFsNr", element.bpar_fs_nr),
                Abfragen.ErzeugeParameter("@BparBestaetigt", element.bpar_bestaetigt),
                Abfragen.ErzeugeParameter("@BparStatus", element.bpar_status),
                Abfragen.ErzeugeParameter("@BparStatusBEST", element.bpar_statusbest),
                Abfragen.ErzeugeParameter("@BparStatusWE", element.bpar_statuswe),
                Abfragen.ErzeugeParameter("@BparLiefzeitNeu", element.bpar_liefzeit_neu),
                Abfragen.ErzeugeParameter("@BparFixterm", element.bpar_fixterm),
                Abfragen.ErzeugeParameter("@BparWaer", element.bpar_waer),
                Abfragen.ErzeugeParameter("@BparKurs", element.bpar_kurs),
                Abfragen.ErzeugeParameter("@BparMahnung1", element.bpar_mahnung1),
                Abfragen.ErzeugeParameter("@BparMahnung2", element.bpar_mahnung2),
                Abfragen.ErzeugeParameter("@BparMahnung3", element.bpar_mahnung3),
                Abfragen.ErzeugeParameter("@BparVorank", element.bpar_vorank),
                Abfragen.ErzeugeParameter("@BparMemo", element.bpar_memo),
                Abfragen.ErzeugeParameter("@BparEditor", element.bpar_editor),
                Abfragen.ErzeugeParameter("@BparEditdat", element.bpar_editdat),
                Abfragen.ErzeugeParameter("@BparValuta", element.bpar_valuta),
                Abfragen.ErzeugeParameter("@BparStatLief", element.bpar_stat_lief),
                Abfragen.ErzeugeParameter("@BparFsBez", element.bpar_fs_bez),
                Abfragen.ErzeugeParameter("@BparFsEANNr", element.bpar_fs_eannr),
                Abfragen.ErzeugeParameter("@BparKatalognr", element.bpar_katalognr),
                Abfragen.ErzeugeParameter("@BparKeyFiliLieferung", element.bpar_key_fili_lieferung),
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Bpar element)
        {
            return new []
            {
                Abfragen.ErzeugeParameter("@BparLfdNr", element.bpar_lfd_nr),
                Abfragen.ErzeugeParameter("@BparKeyAaus", element.bpar_key_aaus),
                Abfragen.ErzeugeParameter("@BparMandant", element.bpar_mandant),
                Abfragen.ErzeugeParameter("@BparKeyAgru", element.bpar_key_agru),
                Abfragen.ErzeugeParameter("@BparBestnr", element.bpar_bestnr),
            };
        }

        /// <summary>
        /// Replaces the error object with the result of a fresh BparPruefung check of the element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Bpar element)
        {
            AktuelleFehlermeldungen = new BparPruefung().Pruefe(element);
        }
    }
}
