/*
 * Maps rows of the dbo.abes table to Abes objects and back, and supplies the SQL that the
 * DatenMapper base runs for them. Rows are keyed by mandant, agru, aaus, fili and pos_ref. The two
 * overridden Definiere methods fill the statement fields. Both of them assign _SqlUpdate and
 * _SqlInsert, so whichever runs later decides which pair is used. Each public query builds a
 * parameter array and passes it, with one of the statements, to _FuehreSqlStatementAus or
 * _HoleAlleFuerFilter. The save and delete parameter lists must use the same placeholder names as
 * the statements they feed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

using ElementStatus = global::GlobaleDefinitionen.ElementStatus;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Diese Klasse verwaltet die Abfragen auf die Tabelle ABES
    /// </summary>
    public class AbesMapper : DatenMapper<Abes>, IAbesMapper
    {
        /// <summary>
        /// Holds the stock-trigger query used by HoleAlleNosDaten; it is set in
        /// _DefiniereZusaetzlicheSqlStatements.
        /// </summary>
        protected string _SelectFuerNos;
        /// <summary>
        /// Holds the distinct-branch query that ErmittleFilialen hands to _HoleAlleFuerFilter
        /// together with the caller's filter.
        /// </summary>
        protected string _SelectFuerFilialen;
        /// <summary>
        /// Holds the per-position totals query used by HoleSummen.
        /// </summary>
        protected string _SelectFuerSummen;
        protected string _SqlErmittleBestandssummen;

        #region ClassMethoden

        /// <summary>
        /// Erstellung der statischen Abfragen
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Returns one row per record of the mandant and reads only the abes_mandant column.
            _SqlSelectKurzliste = @"SELECT abes_mandant FROM dbo.abes WHERE abes_mandant = @Mandant";
            // DISTINCT leaves one row per branch, so ErmittleFilialen gets no duplicate numbers
            // from this query. Without an ORDER BY the order of the branches is not fixed.
            _SelectFuerFilialen = @"SELECT Distinct abes_key_fili FROM dbo.abes WHERE abes_mandant  = @Mandant";

            // Sums sold, dispo and transfer quantities over all branches of one agru/aaus and
            // returns one row per pos_ref. For example, two branches with 3 and 4 sold at pos_ref
            // 1 give a single row with abes_m_verkauft 7.
            _SelectFuerSummen = @"
SELECT abes_pos_ref, SUM(abes_m_verkauft) as abes_m_verkauft, SUM(abes_m_dispo) as abes_m_dispo, SUM(abes_m_transfer) as abes_m_transfer  
  FROM dbo.abes
 WHERE abes_mandant  = @Mandant
   AND abes_key_agru = @KeyAgru
   AND abes_key_aaus = @KeyAaus
GROUP BY abes_pos_ref
";

#region SQL-Statement

            // Upsert. If the five-part key already exists, only min_best, editdat, Max_Best and
            // EditDat_NOS are overwritten, so the stored quantities keep their values. Otherwise a
            // full row is inserted from the element. abes_editdat_bestand is neither updated nor
            // inserted by this text, even though the save parameter list supplies it.
            _SqlUpdate = @"
IF EXISTS (SELECT abes_mandant FROM dbo.abes
            WHERE abes_mandant = @AbesMandant
              AND abes_key_agru = @AbesKeyAgru
              AND abes_key_aaus = @AbesKeyAaus
              AND abes_key_fili = @AbesKeyFili
              AND abes_pos_ref = @AbesPosRef)
	UPDATE dbo.abes
	SET abes_min_best = @AbesMinBest,
		  abes_editdat = @AbesEditdat,
		  abes_Max_Best = @AbesMaxBest,
		  abes_EditDat_NOS = @AbesEditDatNOS
	WHERE abes_mandant = @AbesMandant
	 AND abes_key_agru = @AbesKeyAgru
	 AND abes_key_aaus = @AbesKeyAaus
	 AND abes_key_fili = @AbesKeyFili
	 AND abes_pos_ref = @AbesPosRef
ELSE                      
	INSERT dbo.abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_key_fili,
					 abes_pos_ref, abes_min_best, abes_m_bestand, abes_m_eingang,
					 abes_m_bestellt, abes_m_verkauft, abes_m_reserviert, abes_m_leihgabe,
					 abes_m_transfer, abes_w_verkauft, abes_m_ruecksend, abes_editdat,
					 abes_m_dispo, abes_m_Korrektur, abes_Max_Best, abes_EditDat_NOS)
	VALUES (@AbesMandant, @AbesKeyAgru, @AbesKeyAaus, @AbesKeyFili,
			@AbesPosRef, @AbesMinBest, @AbesMBestand, @AbesMEingang,
			@AbesMBestellt, @AbesMVerkauft, @AbesMReserviert, @AbesMLeihgabe,
			@AbesMTransfer, @AbesWVerkauft, @AbesMRuecksend, @AbesEditdat,
			@AbesMDispo, @AbesMKorrektur, @AbesMaxBest, @AbesEditDatNOS)
";
            // Gets the same upsert text as _SqlUpdate, so inserting an element whose key already
            // exists becomes the limited update above.
            _SqlInsert = @"
IF EXISTS (SELECT abes_mandant FROM dbo.abes
            WHERE abes_mandant = @AbesMandant
              AND abes_key_agru = @AbesKeyAgru
              AND abes_key_aaus = @AbesKeyAaus
              AND abes_key_fili = @AbesKeyFili
              AND abes_pos_ref = @AbesPosRef)
	UPDATE dbo.abes
	SET abes_min_best = @AbesMinBest,
		  abes_editdat = @AbesEditdat,
		  abes_Max_Best = @AbesMaxBest,
		  abes_EditDat_NOS = @AbesEditDatNOS
	WHERE abes_mandant = @AbesMandant
	 AND abes_key_agru = @AbesKeyAgru
	 AND abes_key_aaus = @AbesKeyAaus
	 AND abes_key_fili = @AbesKeyFili
	 AND abes_pos_ref = @AbesPosRef
ELSE                      
	INSERT dbo.abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_key_fili,
					 abes_pos_ref, abes_min_best, abes_m_bestand, abes_m_eingang,
					 abes_m_bestellt, abes_m_verkauft, abes_m_reserviert, abes_m_leihgabe,
					 abes_m_transfer, abes_w_verkauft, abes_m_ruecksend, abes_editdat,
					 abes_m_dispo, abes_m_Korrektur, abes_Max_Best, abes_EditDat_NOS)
	VALUES (@AbesMandant, @AbesKeyAgru, @AbesKeyAaus, @AbesKeyFili,
			@AbesPosRef, @AbesMinBest, @AbesMBestand, @AbesMEingang,
			@AbesMBestellt, @AbesMVerkauft, @AbesMReserviert, @AbesMLeihgabe,
			@AbesMTransfer, @AbesWVerkauft, @AbesMRuecksend, @AbesEditdat,
			@AbesMDispo, @AbesMKorrektur, @AbesMaxBest, @AbesEditDatNOS)
";
            // Selects rows whose current quantity plus transfer has fallen to the minimum or
            // below, while a maximum above that minimum exists. Example: min 5, max 10, bestand 3,
            // transfer 1 gives 4 <= 5, so the row is included; bestand 5 and transfer 1 give 6, so
            // it is excluded. The joins keep only entries that the given supplier covers in nosl,
            // with aaus_nos_aktiv = 1, an undeleted agru and an undeleted branch above 0. The
            // extra nosl_ohne_startvorgang column is read in _AktualisiereDatenobjektAus.
            _SelectFuerNos = @"
SELECT abes_mandant, abes_key_agru, abes_key_aaus, abes_key_fili, abes_pos_ref,
       abes_min_best, abes_m_bestand, abes_m_eingang, abes_m_bestellt, abes_m_verkauft,
       abes_m_reserviert, abes_m_leihgabe, abes_m_transfer, abes_w_verkauft, abes_m_ruecksend,
       abes_editdat, abes_m_dispo, abes_m_korrektur, abes_Max_Best, abes_EditDat_NOS, nosl_ohne_startvorgang
  FROM dbo.abes
  JOIN dbo.nosl
    ON nosl_mandant  = abes_mandant
   AND nosl_key_agru = abes_key_agru
   AND nosl_key_aaus = abes_key_aaus
   AND nosl_key_lief = @KeyLief
  JOIN dbo.aaus
    ON aaus_mandant  = abes_mandant
   AND aaus_key_agru = abes_key_agru
   AND aaus_key_aaus = abes_key_aaus
   AND aaus_nos_aktiv = 1
  JOIN dbo.agru
    ON agru_mandant  = abes_mandant
   AND agru_key_agru = abes_key_agru
   AND agru_deldat IS NULL
  JOIN dbo.fili
    ON fili_mandant = abes_mandant
   AND fili_key_fili = abes_key_fili
 WHERE abes_mandant  = @Mandant
   AND abes_max_best > 0
   AND abes_max_best > abes_min_best
   AND abes_m_bestand + abes_m_transfer <= abes_min_best
   AND abes_key_fili > 0
   AND fili_deldat is NULL
 ORDER BY abes_key_agru, abes_key_aaus, abes_key_fili, abes_pos_ref 
";
            // Totals the quantities over every aaus, branch and pos_ref of one agru. With no GROUP
            // BY, SQL aggregation yields exactly one row even when nothing matches.
            _SqlErmittleBestandssummen = @"
SELECT SUM(abes_m_bestand) AS abes_m_bestand,
       SUM(abes_m_dispo) AS abes_m_dispo,
       SUM(abes_m_transfer) AS abes_m_transfer,
       SUM(abes_m_leihgabe) AS abes_m_leihgabe,
       SUM(abes_m_reserviert) AS abes_m_reserviert
  FROM dbo.abes
 WHERE abes_mandant = @AbesMandant 
   AND abes_key_agru = @AbesKeyAgru";
#endregion
        }

        /// <summary>
        /// Liefert eine Summe aus den ABES-Objekten des Artikels zurück
        /// </summary>
        public Abes ErmittleBestandssummenFuer(ServerParameter parameter, int keyAgru)
        {
            // The parameter names use the Abes prefix because _SqlErmittleBestandssummen expects
            // @AbesMandant and @AbesKeyAgru.
            IDataParameter[] param =
            {
                Abfragen.ErzeugeParameter("@AbesMandant", parameter.Mandant),
                Abfragen.ErzeugeParameter("@AbesKeyAgru", keyAgru)
            };

            // The aggregate always returns a single row, so SingleOrDefault receives at most one
            // element from it.
            return _FuehreSqlStatementAus(parameter, param, _SqlErmittleBestandssummen).SingleOrDefault();
        }

        /// <summary>
        /// Returns the rows from _SelectFuerNos for the mandant, limited to entries that supplier
        /// keyLief covers in nosl and ordered by agru, aaus, branch and pos_ref.
        /// </summary>
        public IList<Abes> HoleAlleNosDaten(ServerParameter serverParameter, int keyLief)
        {
            // @Mandant and @KeyLief must match the placeholders in _SelectFuerNos.
            IDataParameter[] param =
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant), 
                Abfragen.ErzeugeParameter("@KeyLief", keyLief)
            };

            return _FuehreSqlStatementAus(serverParameter, param, _SelectFuerNos);
        }

        /// <summary>
        /// Collects the branch numbers found in abes for the mandant, with the caller's filter
        /// criteria passed on to _HoleAlleFuerFilter.
        /// </summary>
        public IList<int> ErmittleFilialen(ServerParameter parameter,
                                           List<Filterkriterium> filter)
        {
            var filialen = new List<int>();
            // The distinct-branch statement is given as the base query, and _HoleAlleFuerFilter
            // combines it with the filter list.
            var abesListe = _HoleAlleFuerFilter(parameter, filter, _SelectFuerFilialen);
            // A null result gives an empty list instead of null, so callers can iterate the result
            // without a check.
            if (abesListe == null)
                return filialen;

            // Each returned row adds its abes_key_fili; the DISTINCT in the query keeps these
            // numbers unique.
            filialen.AddRange(abesListe.Select(abes => abes.abes_key_fili));
            return filialen;

        }
        /// <summary>
        /// Returns one summed Abes per pos_ref for the given agru and aaus. keyAaus is a byte, like
        /// abes_key_aaus in ErzeugeDatenObjektAus.
        /// </summary>
        public IList<Abes> HoleSummen(ServerParameter parameter,  int keyAgru, byte keyAaus)
        {
            // These three names must match @Mandant, @KeyAgru and @KeyAaus in _SelectFuerSummen.
            IDataParameter[] param =
            {
                Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant),
                Abfragen.ErzeugeParameter("@KeyAgru",  keyAgru),
                Abfragen.ErzeugeParameter("@KeyAaus",  keyAaus)
            };

            return _FuehreSqlStatementAus(parameter, param, _SelectFuerSummen);
        }

        /// <summary>
        /// Adds the nosl_ohne_startvorgang flag to an element that has already been built. Of the
        /// statements in this class, only _SelectFuerNos selects that column from the joined nosl
        /// table.
        /// </summary>
        protected override Abes _AktualisiereDatenobjektAus(IDataRecord datensatz, Abes element)
        {
            // The flag is read as bool from the joined nosl column.
            element.nosl_ohne_startvorgang = _ErmittleWert<bool>(datensatz, "nosl_ohne_startvorgang");

            return element;
        }

        /// <summary>
        /// Erstellung der statischen Abfragen
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Loads every record of one mandant; it uses @Mandant, while the single-row, delete,
            // update and insert statements use the Abes-prefixed names.
            _SqlSelectAlle =
                "SELECT * FROM dbo.abes WHERE abes_mandant = @Mandant";

            // The WHERE covers all five key columns, so at most one row is returned; the values
            // come from the same names that _ErstelleParameterListeFuerLoeschung produces.
            _SqlSelectEinen =
                    "SELECT * FROM abes WHERE abes_mandant = @AbesMandant   AND abes_key_agru = @AbesKeyAgru   AND abes_key_aaus = @AbesKeyAaus   AND abes_key_fili = @AbesKeyFili   AND abes_pos_ref = @AbesPosRef";

            // Deletes exactly the row that matches the five key parameters from
            // _ErstelleParameterListeFuerLoeschung.
            _SqlDelete =
                "DELETE FROM abes WHERE abes_mandant = @AbesMandant   AND abes_key_agru = @AbesKeyAgru   AND abes_key_aaus = @AbesKeyAaus   AND abes_key_fili = @AbesKeyFili   AND abes_pos_ref = @AbesPosRef";

            // Plain update of every non-key column, including abes_editdat_bestand, for the row
            // addressed by the five key columns. Unlike the upsert text, it also writes the
            // quantities.
            _SqlUpdate = " UPDATE abes    SET abes_min_best = @AbesMinBest,        abes_m_bestand = @AbesMBestand,        abes_m_eingang = @AbesMEingang,        abes_m_bestellt = @AbesMBestellt,        abes_m_verkauft = @AbesMVerkauft,        abes_m_reserviert = @AbesMReserviert,        abes_m_leihgabe = @AbesMLeihgabe,        abes_m_transfer = @AbesMTransfer,        abes_w_verkauft = @AbesWVerkauft,        abes_m_ruecksend = @AbesMRuecksend,        abes_editdat = @AbesEditdat,        abes_m_dispo = @AbesMDispo,        abes_m_Korrektur = @AbesMKorrektur,        abes_Max_Best = @AbesMaxBest,        abes_EditDat_NOS = @AbesEditDatNOS,        abes_editdat_bestand = @AbesEditdatBestand WHERE abes_mandant = @AbesMandant   AND abes_key_agru = @AbesKeyAgru   AND abes_key_aaus = @AbesKeyAaus   AND abes_key_fili = @AbesKeyFili   AND abes_pos_ref = @AbesPosRef";

            // Plain insert of all columns, including abes_editdat_bestand; every placeholder is
            // filled by _ErstelleParameterListeFuerSpeicherung.
            _SqlInsert = "INSERT abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_key_fili,   abes_pos_ref, abes_min_best, abes_m_bestand, abes_m_eingang,   abes_m_bestellt, abes_m_verkauft, abes_m_reserviert, abes_m_leihgabe,   abes_m_transfer, abes_w_verkauft, abes_m_ruecksend, abes_editdat,   abes_m_dispo, abes_m_Korrektur, abes_Max_Best, abes_EditDat_NOS,   abes_editdat_bestand) VALUES (@AbesMandant, @AbesKeyAgru, @AbesKeyAaus, @AbesKeyFili,   @AbesPosRef, @AbesMinBest, @AbesMBestand, @AbesMEingang,   @AbesMBestellt, @AbesMVerkauft, @AbesMReserviert, @AbesMLeihgabe,   @AbesMTransfer, @AbesWVerkauft, @AbesMRuecksend, @AbesEditdat,   @AbesMDispo, @AbesMKorrektur, @AbesMaxBest, @AbesEditDatNOS,   @AbesEditdatBestand)";

            // Its WHERE names only the mandant, so without further conditions it removes every
            // abes row of that mandant.
            _SqlDeleteFuerFilter =
                    "DELETE FROM abes WHERE abes_mandant = @Mandant";
        }

        /// <summary>
        /// Schlüsselfelder prüfen
        /// </summary>
        protected override void _PruefeSchluesselFelder(Abes element)
        {
            // abes_mandant, abes_key_aaus and abes_key_pos_ref are bytes, so "<= 0" only catches
            // 0. abes_key_agru and abes_key_fili are not checked, which lets a branch of 0 pass.
            if (element.abes_mandant <= 0
                || element.abes_key_aaus <= 0
                || element.abes_pos_ref <= 0)
            {
                // The exception carries no message or parameter name.
                throw new ArgumentException();
            }
        }



        /// <summary>
        /// Erstellt ein DatenumsetzungObjekt dieses Datenmappers aus dem übergebenen Datensatz
        /// </summary>
        /// <param name="datensatz">Datensatz mit dem das neue DatenumsetzungObjekt gefüllt werden soll</param>
        /// <returns>Das gefüllte DatenumsetzungObjekt</returns>
        public override Abes ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Each value is read with the CLR type of its property. min_best, max_best,
            // EditDat_NOS and editdat_bestand are nullable, while editdat and the quantities are
            // not. The column names keep the case used in the SQL. Status is set to Original, so
            // the new object starts in its as-read state.
            return new Abes
            {
                abes_mandant = _ErmittleWert<byte>(datensatz, "abes_mandant"),
                abes_key_agru = _ErmittleWert<int>(datensatz, "abes_key_agru"),
                abes_key_aaus = _ErmittleWert<byte>(datensatz, "abes_key_aaus"),
                abes_key_fili = _ErmittleWert<int>(datensatz, "abes_key_fili"),
                abes_pos_ref = _ErmittleWert<byte>(datensatz, "abes_pos_ref"),
                abes_min_best = _ErmittleWert<decimal?>(datensatz, "abes_min_best"),
                abes_m_bestand = _ErmittleWert<decimal>(datensatz, "abes_m_bestand"),
                abes_m_eingang = _ErmittleWert<decimal>(datensatz, "abes_m_eingang"),
                abes_m_bestellt = _ErmittleWert<decimal>(datensatz, "abes_m_bestellt"),
                abes_m_verkauft = _ErmittleWert<decimal>(datensatz, "abes_m_verkauft"),
                abes_m_reserviert =
                                    _ErmittleWert<decimal>(datensatz, "abes_m_reserviert"),
                abes_m_leihgabe = _ErmittleWert<decimal>(datensatz, "abes_m_leihgabe"),
                abes_m_transfer = _ErmittleWert<decimal>(datensatz, "abes_m_transfer"),
                abes_w_verkauft = _ErmittleWert<decimal>(datensatz, "abes_w_verkauft"),
                abes_m_ruecksend = _ErmittleWert<decimal>(datensatz, "abes_m_ruecksend"),
                abes_editdat = _ErmittleWert<DateTime>(datensatz, "abes_editdat"),
                abes_m_dispo = _ErmittleWert<decimal>(datensatz, "abes_m_dispo"),
                abes_m_korrektur =
                               _ErmittleWert<decimal>(datensatz, "abes_m_Korrektur"),
                abes_max_best = _ErmittleWert<decimal?>(datensatz, "abes_Max_Best"),
                abes_editdat_nos =
                               _ErmittleWert<DateTime?>(datensatz, "abes_EditDat_NOS"),
                abes_editdat_bestand = _ErmittleWert<DateTime?>(datensatz, "abes_editdat_bestand"),
                Status = ElementStatus.Original
            };
        }

        /// <summary>
        /// Erstellt die SpeicherArgumente für das angegebene Element
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Abes element)
        {
            // Supplies one value for every placeholder of the insert and update statements, keys
            // included, because both the upsert and the plain forms take their WHERE and VALUES
            // from this same list.
            return new[]
                       {
                           Abfragen.ErzeugeParameter("@AbesMandant", element.abes_mandant),
                            Abfragen.ErzeugeParameter("@AbesKeyAgru", element.abes_key_agru),
                            Abfragen.ErzeugeParameter("@AbesKeyAaus", element.abes_key_aaus),
                            Abfragen.ErzeugeParameter("@AbesKeyFili", element.abes_key_fili),
                            Abfragen.ErzeugeParameter("@AbesPosRef", element.abes_pos_ref),
                            Abfragen.ErzeugeParameter("@AbesMinBest", element.abes_min_best),
                            Abfragen.ErzeugeParameter("@AbesMBestand", element.abes_m_bestand),
                            Abfragen.ErzeugeParameter("@AbesMEingang", element.abes_m_eingang),
                            Abfragen.ErzeugeParameter("@AbesMBestellt", element.abes_m_bestellt),
                            Abfragen.ErzeugeParameter("@AbesMVerkauft",
                                                         element.abes_m_verkauft),
                            Abfragen.ErzeugeParameter("@AbesMReserviert",
                                                         element.abes_m_reserviert),
                            Abfragen.ErzeugeParameter("@AbesMLeihgabe",
                                                         element.abes_m_leihgabe),
                            Abfragen.ErzeugeParameter("@AbesMTransfer",
                                                         element.abes_m_transfer),
                            Abfragen.ErzeugeParameter("@AbesWVerkauft",
                                                         element.abes_w_verkauft),
                            Abfragen.ErzeugeParameter("@AbesMRuecksend",
                                                         element.abes_m_ruecksend),
                            Abfragen.ErzeugeParameter("@AbesEditdat", element.abes_editdat),
                            Abfragen.ErzeugeParameter("@AbesMDispo", element.abes_m_dispo),
                            Abfragen.ErzeugeParameter("@AbesMKorrektur",
                                                         element.abes_m_korrektur),
                            Abfragen.ErzeugeParameter("@AbesMaxBest",
                                                         element.abes_max_best),
                            Abfragen.ErzeugeParameter("@AbesEditDatNOS",
                                                         element.abes_editdat_nos),
                           Abfragen.ErzeugeParameter("@AbesEditdatBestand",
                                                         element.abes_editdat_bestand)
                       };
        }
        /// <summary>
        /// Erstellt die LöschArgumente für das angegebene Element
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Abes element)
        {
            // Only the five key columns are needed, matching the WHERE clauses of _SqlDelete and
            // _SqlSelectEinen.
            return new[]
                       {
                           Abfragen.ErzeugeParameter("@AbesMandant", element.abes_mandant),
                            Abfragen.ErzeugeParameter("@AbesKeyAgru", element.abes_key_agru),
                            Abfragen.ErzeugeParameter("@AbesKeyAaus", element.abes_key_aaus),
                            Abfragen.ErzeugeParameter("@AbesKeyFili", element.abes_key_fili),
                            Abfragen.ErzeugeParameter("@AbesPosRef", element.abes_pos_ref)
                       };
        }

        /// <summary>
        /// Setzt die aktuellen Fehlermeldungen für die angegebene Abbildung
        /// </summary>
        /// <param name="element">zu überprüfende Abbildung, in der auch die Fehler gespeichert werden</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Abes element)
        {
            // Each call replaces AktuelleFehlermeldungen with the result of a new AbesPruefung, so
            // no messages from an earlier element remain.
            AktuelleFehlermeldungen =
                new AbesPruefung().Pruefe(element);
        }
        #endregion
    }
}
