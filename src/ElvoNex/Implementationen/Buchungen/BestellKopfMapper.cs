/*
 * Reads order headers as BestellKopf objects from one joined row of bkop, lief, adre and vere.
 * Each part is mapped by its own table mapper from the same IDataRecord, and the combined object
 * then gets a flag for whether the supplier is a Vereinigung. The constructor wires the four
 * sub-mappers and passes them this mapper's Abfragen. Only reading is covered: the delete, save
 * and key-check overrides throw NotImplementedException.
 */
using System.Data;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BestellKopfMapper : DatenMapper<BestellKopf>, IBestellKopfMapper
    {
        #region Fields

        private readonly IAdreMapper _AdreMapper;
        private readonly IBkopMapper _BkopMapper;
        private readonly ILiefMapper _LiefMapper;
        private readonly IVereMapper _VereMapper;

        #endregion Fields

        #region Constructor

        public BestellKopfMapper()
            : this(new AdreMapper()
                  , new BkopMapper()
                  , new LiefMapper()
                  , new VereMapper())
        { }

        public BestellKopfMapper(IAdreMapper adreMapper, IBkopMapper bkopMapper, ILiefMapper liefMapper, IVereMapper vereMapper)
        {
            _AdreMapper = adreMapper;
            _BkopMapper = bkopMapper;
            _LiefMapper = liefMapper;
            _VereMapper = vereMapper;

            // Done here, after the base constructor has run, so each sub-mapper receives this
            // mapper's Abfragen at construction.
            _VereMapper.Abfragen = Abfragen;
            _AdreMapper.Abfragen = Abfragen;
            _BkopMapper.Abfragen = Abfragen;
            _LiefMapper.Abfragen = Abfragen;
        }

        #endregion Constructor

        #region Abstrakte Methoden

        #region Implementierung IDatenMapper<BestellKopf>

        public override BestellKopf ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var bestellkopf = _WandleDaten(datensatz);
            // vere is LEFT OUTER JOINed, so a supplier with no vere row leaves the vere columns
            // NULL in the record. A null or empty vere_verein yields false.
            bestellkopf.LieferantIstVereinigung = !string.IsNullOrEmpty(bestellkopf.Vere.vere_verein);
            return bestellkopf;
        }

        /// <summary>
        /// Virtual, so derived mappers can change how the four parts are built from the record.
        /// </summary>
        protected virtual BestellKopf _WandleDaten(IDataRecord datensatz)
        {
            return new BestellKopf
            {
                Bkop = _ErzeugeBkopObjektAus(datensatz),
                Lief = _ErzeugeLiefObjektAus(datensatz),
                Adre = _ErzeugeAdreObjektAus(datensatz),
                Vere = _ErzeugeVereObjektAus(datensatz)
            };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // SELECT * returns all columns of the four tables, and the sub-mappers read them by
            // name. The adre join takes the type 1 address with ansart 1 if the supplier has one,
            // otherwise ansart 2. Because the join is inner, a supplier with neither produces no
            // row.
            _SqlSelectAlle = @"
SELECT * 
  FROM dbo.bkop
  JOIN dbo.lief 
    ON bkop_mandant = lief_mandant
   AND bkop_key_lief = lief_key_lief
  JOIN dbo.adre
    ON adre_mandant = bkop_mandant
   AND adre_key_adre = lief_key_lief
   AND adre_typ = 1
   AND adre_ansart = (CASE WHEN EXISTS (SELECT x.adre_mandant FROM adre x WHERE x.adre_mandant = bkop_mandant AND x.adre_typ = 1 AND x.adre_key_adre = bkop_key_lief AND adre_ansart = 1) THEN 1 ELSE 2 END) 
 LEFT OUTER JOIN dbo.vere 
    ON bkop_mandant = vere_mandant
   AND vere_key_lief = bkop_key_lief
 WHERE bkop_mandant = @Mandant
";
        }

        #endregion Implementierung IDatenMapper<BestellKopf>

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(BestellKopf element)
        {
            throw new System.NotImplementedException();
        }

        protected override void _PruefeSchluesselFelder(BestellKopf element)
        {
            throw new System.NotImplementedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(BestellKopf element)
        {
            throw new System.NotImplementedException();
        }

        #endregion Abstakte Methoden

        #region Hilfsmethoden

        private Adre _ErzeugeAdreObjektAus(IDataRecord datensatz)
        {
            // Requires the injected mapper to be an AdreMapper or a derived type. Any other
            // IAdreMapper fails this cast with InvalidCastException. The same holds for the three
            // methods below.
            return ((AdreMapper)_AdreMapper).ErzeugeDatenObjektAus(datensatz);
        }

        private Bkop _ErzeugeBkopObjektAus(IDataRecord datensatz)
        {
            return ((BkopMapper)_BkopMapper).ErzeugeDatenObjektAus(datensatz);
        }

        private Lief _ErzeugeLiefObjektAus(IDataRecord datensatz)
        {
            return ((LiefMapper)_LiefMapper).ErzeugeDatenObjektAus(datensatz);
        }

        private Vere _ErzeugeVereObjektAus(IDataRecord datensatz)
        {
            return ((VereMapper)_VereMapper).ErzeugeDatenObjektAus(datensatz);
        }

        #endregion Hilfsmethoden
    }
}
