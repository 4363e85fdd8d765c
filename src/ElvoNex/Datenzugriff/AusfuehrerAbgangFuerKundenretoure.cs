/*
 * Binds the generic stored-procedure executor to ipos_buch_abgangfuerkundenretoure and its
 * parameter and result types. The second constructor hands a given IDbZugriff to the base class.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Books with the stored procedure ipos_buch_abgangfuerkundenretoure.
    /// </summary>
    public class AusfuehrerAbgangFuerKundenretoure : SpAusfuehrer<IBuchungsparameterAbgangFuerKundenretoure, BuchungsergebnisAbgangFuerKundenretoure>, IAusfuehrerAbgangFuerKundenretoure
    {
        public AusfuehrerAbgangFuerKundenretoure()
        {
        }

        public AusfuehrerAbgangFuerKundenretoure(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "ipos_buch_abgangfuerkundenretoure";
        }
    }
}
