namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books the goods movements stored under the PC name over the transfer account, with the stored
    /// procedure ipos_buch_verteilung_mit_transferkonto.
    /// </summary>
    public class AusfuehrerVerteilungMitTransferkonto : SpAusfuehrer<IBuchungsparameterVerteilung, BuchungsergebnisVerteilung>, IAusfuehrerVerteilung
    {
        public AusfuehrerVerteilungMitTransferkonto()
        {
        }

        public AusfuehrerVerteilungMitTransferkonto(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_verteilung_mit_transferkonto";
        }
    }
}
