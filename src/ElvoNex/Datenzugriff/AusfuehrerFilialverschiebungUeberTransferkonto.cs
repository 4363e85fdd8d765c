namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Moves goods out of a branch onto the transfer account, with the stored procedure
    /// ipos_buch_filialverschiebung_ueber_transferkonto.
    /// </summary>
    public class AusfuehrerFilialverschiebungUeberTransferkonto : SpAusfuehrer<IBuchungsparameterFilialverschiebung, BuchungsergebnisFilialverschiebung>, IAusfuehrerFilialverschiebung
    {
        public AusfuehrerFilialverschiebungUeberTransferkonto()
        {
        }

        public AusfuehrerFilialverschiebungUeberTransferkonto(IDbZugriff dbZugriff)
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
            _SpAufruf = "ipos_buch_filialverschiebung_ueber_transferkonto";
        }
    }
}
