/*
 * Executor that maps Verkauf parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerVerkauf : ISpAusfuehrer<IBuchungsparameterVerkauf, BuchungsergebnisVerkauf>
    {
    }
}
