/*
 * Runs ipos_buch_dispoplus through the generic executor with its parameter and result types. The
 * only own content is the procedure name and constructors.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_dispoplus.
    /// </summary>
    public class AusfuehrerDispoPlus : SpAusfuehrer<IBuchungsparameterDispoPlus, BuchungsergebnisDispoPlus>, IAusfuehrerDispoPlus
    {
        public AusfuehrerDispoPlus()
        {
        }

        public AusfuehrerDispoPlus(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_dispoplus";
        }
    }
}
