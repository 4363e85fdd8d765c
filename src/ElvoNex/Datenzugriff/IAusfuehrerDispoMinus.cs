/*
 * Executor that maps DispoMinus parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerDispoMinus : ISpAusfuehrer<IBuchungsparameterDispoMinus, BuchungsergebnisDispoMinus>
    {
    }
}
