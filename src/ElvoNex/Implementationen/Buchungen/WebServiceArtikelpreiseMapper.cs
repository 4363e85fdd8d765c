/*
 * Reads, for one keyAgru, keyAaus and keyFili, the most recent matching arvk row together with its
 * same-day arek row and returns them as one PreisPosition. The query is defined in
 * _DefiniereZusaetzlicheSqlStatements and run by HoleAktuellePreise. The two injected mappers
 * split each result record into an Arek and an Arvk. Saving and deleting throw
 * NotSupportedException, so this mapper only reads.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.Buchungen;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class WebServiceArtikelpreiseMapper : DatenMapper<PreisPosition>, IWebServiceArtikelpreiseMapper
    {
        #region private Felder

        private readonly ArekMapper _ArekMapper;
        private readonly ArvkMapper _ArvkMapper;
        private string _SqlSelectAktuellePreise;
        #endregion

        #region Konstruktoren
        public WebServiceArtikelpreiseMapper()
            : this(new ArekMapper(), new ArvkMapper())
        {

        }
        public WebServiceArtikelpreiseMapper(ArekMapper arekMapper, ArvkMapper arvkMapper)
        {
            _ArekMapper = arekMapper;
            _ArvkMapper = arvkMapper;
        }
        #endregion

        #region Interface-Implementierungen

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Pairs arvk and arek rows with equal keys whose ab dates fall on the same day. Only
            // arvk rows with key_fili equal to @KeyFili or 0 and a pos_ref of at least @PosRef
            // qualify. Their ab day must also equal the latest arek_ab that is not after now. The
            // ordering prefers the latest date, then the higher key_fili (so 7 beats 0), then the
            // lowest pos_ref (for @PosRef 2, a row with 2 beats one with 3).
            _SqlSelectAktuellePreise = @"
SELECT TOP 1 *
  FROM dbo.arvk 
  JOIN dbo.arek 
    ON arek_mandant  = arvk_mandant
   AND arek_key_agru = arvk_key_agru
   AND arek_key_aaus = arvk_key_aaus
   AND arek_pos_ref  = arvk_pos_ref
   AND DATEDIFF(DAY, arek_ab, arvk_ab) = 0
 WHERE arvk_mandant  = @Mandant
   AND arvk_key_agru = @KeyAgru
   AND arvk_key_aaus = @KeyAaus
   AND arvk_key_fili IN (@KeyFili, 0)
   AND arvk_pos_ref  >= @PosRef
   AND DATEDIFF(DAY, arvk_ab, (SELECT MAX(arek_ab) 
                                 FROM dbo.arek 
                                WHERE arek_mandant  = arvk_mandant  
                                  AND arek_key_agru = arvk_key_agru
                                  AND arek_key_aaus = arvk_key_aaus 
                                  AND arek_pos_ref  >= arvk_pos_ref
                                  AND arek_ab <= GETDATE())) = 0
 ORDER BY arvk_ab DESC, arvk_key_fili DESC, arvk_pos_ref
";
        }

        /// <summary>
        /// Binds the mandant from the server parameters plus the four keys and runs the query; TOP
        /// 1 limits the result to at most one row.
        /// </summary>
        public PreisPosition HoleAktuellePreise(ServerParameter parameter, int keyAgru, byte keyAaus, int keyFili, byte posRef)
        {
            IDataParameter[] parameterListe =
                {
                    Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant),
                    Abfragen.ErzeugeParameter("@KeyAgru", keyAgru),
                    Abfragen.ErzeugeParameter("@KeyAaus", keyAaus),
                    Abfragen.ErzeugeParameter("@KeyFili", keyFili),
                    Abfragen.ErzeugeParameter("@PosRef", posRef)
                };

            ObservableCollection<PreisPosition> dbResult =
                _FuehreSqlStatementAus(parameter, parameterListe, _SqlSelectAktuellePreise);

            // With no result an empty PreisPosition (empty Ek and Vk) is returned instead of null.
            return dbResult != null && dbResult.Any() ? dbResult.FirstOrDefault() : new PreisPosition { Ek = new Arek(), Vk = new Arvk() };

        }

        #endregion

        public override PreisPosition ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Both sub-mappers are given this mapper's Abfragen before every record, so they read
            // with the same instance.
            _ArekMapper.Abfragen = Abfragen;
            _ArvkMapper.Abfragen = Abfragen;
            Arek ek = _ArekMapper.ErzeugeUndAktualisiereDatenObjektAus(datensatz);
            Arvk vk = _ArvkMapper.ErzeugeUndAktualisiereDatenObjektAus(datensatz);
            return new PreisPosition{ Ek = ek, Vk = vk};
        }

        /// <summary>
        /// No key check is made, since this mapper never saves anything.
        /// </summary>
        protected override void _PruefeSchluesselFelder(PreisPosition element)
        {

        }

        protected override void _DefiniereGenerierteSqlStatements()
        {

        }

        /// <summary>
        /// Deleting and saving PreisPosition objects is not supported here, and any call throws.
        /// </summary>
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
