namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_transfereingang.
    /// </summary>
    public class AusfuehrerTransfereingang : SpAusfuehrer<IBuchungsparameterTransfereingang, BuchungsergebnisTranfereingang>, IAusfuehrerTransfereingang
    {
        public AusfuehrerTransfereingang()
        {
        }

        public AusfuehrerTransfereingang(IDbZugriff dbZugriff)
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
            _SpAufruf = "ipos_buch_transfereingang";
        }
    }
}
