/*
 * Executor that maps SwrErzeugeFedasGg parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerSwrErzeugeFedasGg : ISpAusfuehrer<IBuchungsparameterSwrErzeugeFedasGg, BuchungsergebnisSwrErzeugeFedasGg>
    {
    }
}
