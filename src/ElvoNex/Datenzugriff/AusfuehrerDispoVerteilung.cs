/*
 * Binds the generic executor to ipos_buch_dispoverteilung and its types. The second constructor
 * forwards an IDbZugriff to the base class; everything else is inherited.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_dispoverteilung.
    /// </summary>
    public class AusfuehrerDispoVerteilung : SpAusfuehrer<IBuchungsparameterDispoVerteilung, BuchungsergebnisDispoVerteilung>, IAusfuehrerDispoVerteilung
    {
        public AusfuehrerDispoVerteilung()
        {
        }

        public AusfuehrerDispoVerteilung(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_dispoverteilung";
        }
    }
}
