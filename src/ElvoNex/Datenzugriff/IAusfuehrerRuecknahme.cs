/*
 * Executor that maps Ruecknahme parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerRuecknahme : ISpAusfuehrer<IBuchungsparameterRuecknahme, BuchungsergebnisRuecknahme>
    {
    }
}
