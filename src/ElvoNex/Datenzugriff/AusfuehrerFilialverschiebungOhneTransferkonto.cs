namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Moves goods directly from one branch to the other, with the stored procedure
    /// ipos_buch_filialverschiebung_ohne_transferkonto.
    /// </summary>
    public class AusfuehrerFilialverschiebungOhneTransferkonto : SpAusfuehrer<IBuchungsparameterFilialverschiebung, BuchungsergebnisFilialverschiebung>, IAusfuehrerFilialverschiebung
    {
        public AusfuehrerFilialverschiebungOhneTransferkonto()
        {
        }

        public AusfuehrerFilialverschiebungOhneTransferkonto(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        /// <summary>
        /// The procedure does its own closing work, so there is none here.
        /// </summary>
        public void FuehreAbschlussarbeitenAus()
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_filialverschiebung_ohne_transferkonto";
        }
    }
}
