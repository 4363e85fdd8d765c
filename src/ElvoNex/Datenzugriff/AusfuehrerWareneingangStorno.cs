/*
 * Binds the generic executor to ipos_buch_wareneingangstorno with its parameter and result types.
 * The only own content is the procedure name, plus a constructor forwarding an IDbZugriff.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_wareneingangstorno.
    /// </summary>
    public class AusfuehrerWareneingangStorno : SpAusfuehrer<IBuchungsparameterWareneingangStorno, BuchungsergebnisWareneingangStorno>, IAusfuehrerWareneingangStorno
    {
        public AusfuehrerWareneingangStorno()
        {
        }

        public AusfuehrerWareneingangStorno(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_wareneingangstorno";
        }
    }
}
