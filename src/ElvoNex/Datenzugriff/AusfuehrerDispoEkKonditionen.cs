/*
 * Binds the generic stored-procedure executor to ipos_buch_dispoekkonditionen. Apart from the
 * name, all behaviour is left to SpAusfuehrer; one constructor passes an IDbZugriff on.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_dispoekkonditionen.
    /// </summary>
    public class AusfuehrerDispoEkKonditionen : SpAusfuehrer<IBuchungsparameterDispoEkKonditionen, BuchungsergebnisDispoEkKonditionen>, IAusfuehrerDispoEkKonditionen
    {
        public AusfuehrerDispoEkKonditionen()
        {
        }

        public AusfuehrerDispoEkKonditionen(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_dispoekkonditionen";
        }
    }
}
