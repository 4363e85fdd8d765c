/*
 * Executor that maps AbgangFuerKundenretoure parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerAbgangFuerKundenretoure : ISpAusfuehrer<IBuchungsparameterAbgangFuerKundenretoure, BuchungsergebnisAbgangFuerKundenretoure>
    {
    }
}
