/*
 * Executor that maps DispoPlus parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerDispoPlus : ISpAusfuehrer<IBuchungsparameterDispoPlus, BuchungsergebnisDispoPlus>
    {
    }
}
