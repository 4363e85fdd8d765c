/*
 * Builds PreisPosition objects from rows in which an arek row is joined to its arvk row on
 * mandant, key_agru, key_aaus, pos_ref and the same calendar day of the ab date. Each row is
 * handed to an ArekMapper and an ArvkMapper, and the two results are wrapped together. The select
 * statements differ in which ab date they pick for each key_agru/key_aaus pair: either the latest
 * one not after today, or the latest one not after a given date with a fallback to the earliest.
 * The list query loads key_agru values into a temp table inside one batch of create, inserts,
 * select and drop. Saving runs the Ek part before the Vk part, deleting runs Vk before Ek, and
 * each stops when its first step has collected errors.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.Buchungen
{
    public class PreisPositionMapper : DatenMapper<PreisPosition>, IPreisPositionMapper
    {
        /// <summary>
        /// Number of key_agru tuples per INSERT; SQL Server accepts at most 1000 rows in one INSERT
        /// ... VALUES list, so _ErstellInsertInTempTab splits longer lists into several INSERTs of
        /// this size.
        /// </summary>
        private const int _MaxInsertValues = 1000;
        /// <summary>
        /// Each inner mapper converts only its own columns of the joined row; both receive this
        /// mapper's Abfragen and db access before use.
        /// </summary>
        private readonly ArekMapper _ArekMapper;
        private readonly ArvkMapper _ArvkMapper;

        protected string _SqlSelectAlleFuerKeyAgruKeyAausPosref;
        protected string _SqlSelectAlleFuerKeyAgruKeyAausAbDatum;
        protected string _SqlSelectAlleFuerAgruListeAbDatum;
        private string _SqlCreateTempTabelle;
        private string _SqlTempTabelleFuellen;
        private string _SqlDropTempTabelle;

        /// <summary>
        /// Copied into every PreisPosition built by ErzeugeDatenObjektAus, so it must be set before
        /// a query runs to affect that query's results.
        /// </summary>
        public bool KoennenPreiseWeiterReduziertWerden { get; set; }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Returns joined rows of the mandant whose arvk ab day equals the latest arek ab date
            // not after now for their key_agru/key_aaus pair. GueltigBis is the day before the
            // earliest arek ab date after now, or NULL if there is none. Example: ab dates on day
            // 10 and day 40 with today at day 20 return the day-10 rows with GueltigBis day 39.
            _SqlSelectAlle = @"
SELECT *, (SELECT DATEADD(DAY, -1, MIN(arek_ab))
            FROM dbo.arek 
            WHERE arek_mandant  = arvk_mandant
            AND arek_key_agru = arvk_key_agru
            AND arek_key_aaus = arvk_key_aaus
            AND arek_ab > GETDATE()) AS GueltigBis
FROM dbo.arvk 
JOIN dbo.arek 
 ON arek_mandant = arvk_mandant
 AND arek_key_agru = arvk_key_agru
 AND arek_key_aaus = arvk_key_aaus
 AND arek_pos_ref = arvk_pos_ref
 AND DATEDIFF(DAY, arek_ab, arvk_ab) = 0
 WHERE arvk_mandant = @Mandant
 AND DATEDIFF(DAY, arvk_ab, (SELECT MAX(arek_ab) 
                               FROM dbo.arek 
                              WHERE arek_mandant = @Mandant  
                                AND arek_key_agru = arvk_key_agru
                                AND arek_key_aaus = arvk_key_aaus 
                                AND arek_ab <= GETDATE())) = 0
";

            // Same date selection as _SqlSelectAlle, restricted to one key_agru (@FP1) and one
            // key_aaus (@FP2), with the highest pos_ref first.
            _SqlSelectAlleFuerKeyAgruKeyAausPosref = @"
SELECT *, (SELECT DATEADD(DAY, -1, MIN(arek_ab))
            FROM dbo.arek 
            WHERE arek_mandant  = arvk_mandant
            AND arek_key_agru = arvk_key_agru
            AND arek_key_aaus = arvk_key_aaus
            AND arek_ab > GETDATE()) AS GueltigBis
  FROM dbo.arvk 
  JOIN dbo.arek
    ON arek_mandant  = arvk_mandant
    AND arek_key_agru = arvk_key_agru
    AND arek_key_aaus = arvk_key_aaus
    AND arek_pos_ref  = arvk_pos_ref
    AND DATEDIFF(DAY, arek_ab, arvk_ab) = 0
    WHERE arvk_mandant  = @Mandant
    AND arvk_key_agru = @FP1
    AND arvk_key_aaus = @FP2
    AND DATEDIFF(DAY, arvk_ab, (SELECT MAX(arek_ab) 
                                 FROM dbo.arek 
                                   WHERE arek_mandant  = arvk_mandant  
                                   AND arek_key_agru = arvk_key_agru
                                   AND arek_key_aaus = arvk_key_aaus 
                                   AND arek_ab <= GETDATE())) = 0
    ORDER BY arvk_pos_ref DESC
";
            // Picks the rows of the latest arek ab date not after @FP3. When every ab date lies
            // after @FP3, ISNULL falls back to the earliest one, so a date before the first price
            // still yields that first price.
            _SqlSelectAlleFuerKeyAgruKeyAausAbDatum = @"
SELECT *
  FROM dbo.arvk 
  JOIN dbo.arek
    ON arek_mandant  = arvk_mandant
    AND arek_key_agru = arvk_key_agru
    AND arek_key_aaus = arvk_key_aaus
    AND arek_pos_ref  = arvk_pos_ref
    AND DATEDIFF(DAY, arek_ab, arvk_ab) = 0
    WHERE arvk_mandant  = @Mandant
    AND arvk_key_agru = @FP1
    AND arvk_key_aaus = @FP2
    AND arek_ab = ISNULL((SELECT MAX(arek_ab) 
						    FROM dbo.arek 
						   WHERE arek_mandant  = arvk_mandant  
					  	     AND arek_key_agru = arvk_key_agru
						     AND arek_key_aaus = arvk_key_aaus 
						     AND arek_ab <= @FP3),
						 (SELECT MIN(arek_ab) 
						    FROM dbo.arek 
						   WHERE arek_mandant  = arvk_mandant  
						 	 AND arek_key_agru = arvk_key_agru
							 AND arek_key_aaus = arvk_key_aaus))
    ORDER BY arvk_pos_ref DESC
";
            // A # temp table lives only in the current session, so it is created, filled, read and
            // dropped within the single batch built by the list overload of HoleArtikelpreiseFuer.
            _SqlCreateTempTabelle = @"
CREATE TABLE #tmpKeyAgru
(
    [KeyAgru] [int]NOT NULL
)";
            // The placeholder is replaced by a comma-separated list of (value) tuples; one copy of
            // this statement is emitted for each chunk.
            _SqlTempTabelleFuellen = @"
INSERT INTO #tmpKeyAgru (KeyAgru) VALUES <<PlatzhalterInsertValues>>";
            // Same date rule as _SqlSelectAlleFuerKeyAgruKeyAausAbDatum, but applied to every
            // key_agru in the temp table and every key_aaus of each, with the date chosen per
            // key_agru/key_aaus pair.
            _SqlSelectAlleFuerAgruListeAbDatum = @"
SELECT *
    FROM #tmpKeyAgru
    JOIN dbo.arvk ON arvk_key_agru = KeyAgru
    JOIN dbo.arek
    ON arek_mandant  = arvk_mandant
    AND arek_key_agru = arvk_key_agru
    AND arek_key_aaus = arvk_key_aaus
    AND arek_pos_ref  = arvk_pos_ref
    AND DATEDIFF(DAY, arek_ab, arvk_ab) = 0
WHERE arvk_mandant  = @Mandant
  AND arek_ab = ISNULL((SELECT MAX(arek_ab)
            			FROM dbo.arek
            			WHERE arek_mandant  = arvk_mandant
            				AND arek_key_agru = arvk_key_agru
            				AND arek_key_aaus = arvk_key_aaus
            				AND arek_ab <= @AbDatum),
            			(SELECT MIN(arek_ab)
            			FROM dbo.arek
            			WHERE arek_mandant  = arvk_mandant
            				AND arek_key_agru = arvk_key_agru
            				AND arek_key_aaus = arvk_key_aaus))
ORDER BY arvk_key_agru, arek_key_aaus, arvk_pos_ref DESC";

            _SqlDropTempTabelle = @"
DROP TABLE #tmpKeyAgru";
        }

        /// <summary>
        /// Creates fresh inner mappers; the second constructor lets callers supply their own.
        /// </summary>
        public PreisPositionMapper()
            : this(new ArekMapper(), new ArvkMapper())
        {
        }

        public PreisPositionMapper(ArekMapper arekMapper, ArvkMapper arvkMapper)
        {
            _ArekMapper = arekMapper;
            _ArvkMapper = arvkMapper;
        }

        /// <summary>
        /// Both inner mappers read from the same record, so the row must carry the columns of both
        /// tables; Abfragen is copied first so they share this mapper's query helper.
        /// </summary>
        public override PreisPosition ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            _ArekMapper.Abfragen = Abfragen;
            _ArvkMapper.Abfragen = Abfragen;

            var ek = _ArekMapper.ErzeugeUndAktualisiereDatenObjektAus(datensatz);
            var vk = _ArvkMapper.ErzeugeUndAktualisiereDatenObjektAus(datensatz);

            return new PreisPosition
                   {
                       Ek = ek,
                       Vk = vk,
                       ReduziertePreiseKoennenReduziertWerden = KoennenPreiseWeiterReduziertWerden,
                       GueltigBis = _ErmittleWert<DateTime?>(datensatz, "GueltigBis")
                   };
        }

        public void InitialisiereServerParameter(ServerParameter serverParameter)
        {
            _ServerParameter = serverParameter;
        }

        public override void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            // Inner mappers are initialised before the base class, each only when present.
            if (_ArekMapper != null)
            {
                _ArekMapper.InitialisiereMapper(dbZugriff);
            }

            if (_ArvkMapper != null)
            {
                _ArvkMapper.InitialisiereMapper(dbZugriff);
            }

            base.InitialisiereMapper(dbZugriff);
        }

        public override void Speichere(ServerParameter parameter, PreisPosition artikelpreis)
        {
            // A fresh error object per call keeps messages from an earlier call out of this
            // result.
            AktuelleFehlermeldungen = new FehlerObjekt();

            _SpeichereEk(parameter, artikelpreis);

            // Errors from the Ek save skip the Vk save.
            if (AktuelleFehlermeldungen.Count > 0)
            {
                return;
            }

            _SpeichereVk(parameter, artikelpreis);
        }

        public override void Loesche(ServerParameter parameter, PreisPosition artikelpreis)
        {
            AktuelleFehlermeldungen = new FehlerObjekt();

            // Returns with an empty error list when the position or either of its parts is null.
            if (_WurdeKeinArtikelpreisUebergeben(artikelpreis))
            {
                return;
            }

            // Vk is deleted before Ek, and errors from the Vk delete leave the Ek row in place.
            _LoescheVk(parameter, artikelpreis);

            if (AktuelleFehlermeldungen.Count > 0)
            {
                return;
            }

            _LoescheEk(parameter, artikelpreis);
        }

        /// <summary>
        /// Current prices for one key_agru/key_aaus pair, ordered by descending pos_ref.
        /// </summary>
        public ObservableCollection<PreisPosition> HoleArtikelpreiseFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus)
        {
            var sqlParameter = new IDataParameter[]
                               {
                                   Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                                   Abfragen.ErzeugeParameter("@FP1", keyAgru),
                                   Abfragen.ErzeugeParameter("@FP2", keyAaus),
                               };

            return _FuehreSqlStatementAus(serverParameter, sqlParameter, _SqlSelectAlleFuerKeyAgruKeyAausPosref);
        }

        public Artikelpreise HoleArtikelpreiseFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus, DateTime abDatum)
        {
            // A key_aaus of 255 is queried as 1.
            if (keyAaus == 255)
            {
                keyAaus = 1;
            }

            var sqlParameter = new IDataParameter[]
                               {
                                   Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                                   Abfragen.ErzeugeParameter("@FP1", keyAgru),
                                   Abfragen.ErzeugeParameter("@FP2", keyAaus),
                                   Abfragen.ErzeugeParameter("@FP3", abDatum),
                               };

            var preise = _FuehreSqlStatementAus(serverParameter, sqlParameter, _SqlSelectAlleFuerKeyAgruKeyAausAbDatum);

            return new Artikelpreise
                   {
                       Preise = preise
                   };
        }

        /// <summary>
        /// Adds the inner mapper's messages to this mapper's list; a null error object on the inner
        /// mapper adds nothing.
        /// </summary>
        private void _SpeichereVk(ServerParameter parameter, PreisPosition artikelpreis)
        {
            _ArvkMapper.Speichere(parameter, artikelpreis.Vk);

            if (_ArvkMapper.AktuelleFehlermeldungen != null)
            {
                AktuelleFehlermeldungen.AddRange(_ArvkMapper.AktuelleFehlermeldungen.Fehlermeldungen);
            }
        }

        private void _SpeichereEk(ServerParameter parameter, PreisPosition artikelpreis)
        {
            // Ek is saved only when arvk_key_fili is 0; for any other value this step is skipped
            // without an error, and Speichere then goes on to save the Vk.
            if (artikelpreis.Vk.arvk_key_fili != 0)
            {
                return;
            }

            _ArekMapper.Speichere(parameter, artikelpreis.Ek);

            if (_ArekMapper.AktuelleFehlermeldungen != null)
            {
                AktuelleFehlermeldungen.AddRange(_ArekMapper.AktuelleFehlermeldungen.Fehlermeldungen);
            }
        }

        private static bool _WurdeKeinArtikelpreisUebergeben(PreisPosition artikelpreis)
        {
            // True when the position or its Ek or Vk part is null.
            return artikelpreis == null || artikelpreis.Vk == null || artikelpreis.Ek == null;
        }

        private void _LoescheVk(ServerParameter parameter, PreisPosition artikelpreis)
        {
            _ArvkMapper.Loesche(parameter, artikelpreis.Vk);

            if (_ArvkMapper.AktuelleFehlermeldungen != null)
            {
                AktuelleFehlermeldungen.AddRange(_ArvkMapper.AktuelleFehlermeldungen.Fehlermeldungen);
            }
        }

        private void _LoescheEk(ServerParameter parameter, PreisPosition artikelpreis)
        {
            _ArekMapper.Loesche(parameter, artikelpreis.Ek);

            if (_ArekMapper.AktuelleFehlermeldungen != null)
            {
                AktuelleFehlermeldungen.AddRange(_ArekMapper.AktuelleFehlermeldungen.Fehlermeldungen);
            }
        }

        public List<PreisPosition> HoleArtikelpreiseFuer(ServerParameter serverParameter, List<int> keyAgruListe, DateTime abDatum)
        {
            var sqlParameter = new IDataParameter[]
                               {
                                   Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                                   Abfragen.ErzeugeParameter("@AbDatum", abDatum),
                               };

            // All four statements go out as one command text, so the temp table still exists when
            // the select runs. For an empty list no INSERT is emitted, the temp table stays empty,
            // and the select returns no rows.
            var sqlStatements = _SqlCreateTempTabelle +
                                _ErstellInsertInTempTab(keyAgruListe) +
                                _SqlSelectAlleFuerAgruListeAbDatum +
                                _SqlDropTempTabelle;

            var alleArtikelpreise = _FuehreSqlStatementAus(serverParameter, sqlParameter, sqlStatements);

            // Passes on a null result from _FuehreSqlStatementAus as null.
            return alleArtikelpreise?.ToList();
        }
        
        /// <summary>
        /// Example: 2500 keys give three INSERT statements with 1000, 1000 and 500 tuples, for i =
        /// 0, 1000 and 2000.
        /// </summary>
        private string _ErstellInsertInTempTab(List<int> keyAgruListe)
        {
            var sqlString = string.Empty;

            for (var i = 0; i < keyAgruListe.Count(); i += _MaxInsertValues)
            {
                var teilListe = keyAgruListe
                    .Skip(i)
                    .Take(_MaxInsertValues);

                sqlString += _SqlTempTabelleFuellen.Replace("<<PlatzhalterInsertValues>>", _ErstellInsertValuesFuer(teilListe));
            }

            return sqlString;
        }

        /// <summary>
        /// For [5, 7], Aggregate yields "(5),(7),", and EntferneAmEnde is given the trailing comma.
        /// The appended newline starts the next INSERT on its own line.
        /// </summary>
        private string _ErstellInsertValuesFuer(IEnumerable<int> liste)
        {
            return liste
                .Aggregate(string.Empty, (current, keyAgru) => current + "(" + keyAgru + "),")
                .EntferneAmEnde(",") + "\n";
        }

        /// <summary>
        /// The base-class key check and parameter hooks are not supported here; persistence runs
        /// through the two inner mappers.
        /// </summary>
        protected override void _PruefeSchluesselFelder(PreisPosition element)
        {
            throw new NotSupportedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(PreisPosition element)
        {
            throw new NotSupportedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(PreisPosition element)
        {
            throw new NotSupportedException();
        }
    }
}
