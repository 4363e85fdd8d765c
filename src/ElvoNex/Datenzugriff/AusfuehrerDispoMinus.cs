/*
 * Runs ipos_buch_dispominus through the generic executor with its parameter and result types. The
 * only own content is the procedure name and constructors.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_dispominus.
    /// </summary>
    public class AusfuehrerDispoMinus : SpAusfuehrer<IBuchungsparameterDispoMinus, BuchungsergebnisDispoMinus>, IAusfuehrerDispoMinus
    {
        public AusfuehrerDispoMinus()
        {
        }

        public AusfuehrerDispoMinus(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_dispominus";
        }
    }
}
