/*
 * Binds the generic executor to ipos_buch_swrerzeugefedasgg with its parameter and result types.
 * The only own content is the procedure name, plus a constructor forwarding an IDbZugriff.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_swrerzeugefedasgg.
    /// </summary>
    public class AusfuehrerSwrErzeugeFedasGg : SpAusfuehrer<IBuchungsparameterSwrErzeugeFedasGg, BuchungsergebnisSwrErzeugeFedasGg>, IAusfuehrerSwrErzeugeFedasGg
    {
        public AusfuehrerSwrErzeugeFedasGg()
        {
        }

        public AusfuehrerSwrErzeugeFedasGg(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_swrerzeugefedasgg";
        }
    }
}
