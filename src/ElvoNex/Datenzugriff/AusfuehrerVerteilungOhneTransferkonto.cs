namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books the goods movements stored under the PC name directly from branch to branch, with the
    /// stored procedure ipos_buch_verteilung_ohne_transferkonto.
    /// </summary>
    public class AusfuehrerVerteilungOhneTransferkonto : SpAusfuehrer<IBuchungsparameterVerteilung, BuchungsergebnisVerteilung>, IAusfuehrerVerteilung
    {
        public AusfuehrerVerteilungOhneTransferkonto()
        {
        }

        public AusfuehrerVerteilungOhneTransferkonto(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_verteilung_ohne_transferkonto";
        }
    }
}
