/*
 * Executor that maps DispoVerteilung parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerDispoVerteilung : ISpAusfuehrer<IBuchungsparameterDispoVerteilung, BuchungsergebnisDispoVerteilung>
    {
    }
}
