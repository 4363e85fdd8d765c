/*
 * Executor that maps Verteilung parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerVerteilung : ISpAusfuehrer<IBuchungsparameterVerteilung, BuchungsergebnisVerteilung>
    {
    }
}
