/*
 * Runs ipos_buch_ruecknahme through the generic executor with its parameter and result types. The
 * only own content is the procedure name and constructors.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_ruecknahme.
    /// </summary>
    public class AusfuehrerRuecknahme : SpAusfuehrer<IBuchungsparameterRuecknahme, BuchungsergebnisRuecknahme>, IAusfuehrerRuecknahme
    {
        public AusfuehrerRuecknahme()
        {
        }

        public AusfuehrerRuecknahme(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_ruecknahme";
        }
    }
}
