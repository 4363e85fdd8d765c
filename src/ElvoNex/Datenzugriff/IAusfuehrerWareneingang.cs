/*
 * Executor that maps Wareneingang parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerWareneingang : ISpAusfuehrer<IBuchungsparameterWareneingang, BuchungsergebnisWareneingang>
    {
    }
}
