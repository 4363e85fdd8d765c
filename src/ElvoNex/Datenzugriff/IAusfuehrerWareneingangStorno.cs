/*
 * Executor that maps WareneingangStorno parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerWareneingangStorno : ISpAusfuehrer<IBuchungsparameterWareneingangStorno, BuchungsergebnisWareneingangStorno>
    {
    }
}
