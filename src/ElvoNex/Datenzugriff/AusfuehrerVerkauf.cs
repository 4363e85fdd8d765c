/*
 * Runs ipos_buch_verkauf through the generic executor with its parameter and result types. The
 * only own content is the procedure name and constructors.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_verkauf.
    /// </summary>
    public class AusfuehrerVerkauf : SpAusfuehrer<IBuchungsparameterVerkauf, BuchungsergebnisVerkauf>, IAusfuehrerVerkauf
    {
        public AusfuehrerVerkauf()
        {
        }

        public AusfuehrerVerkauf(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_verkauf";
        }
    }
}
