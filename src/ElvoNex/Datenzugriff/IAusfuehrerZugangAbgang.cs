/*
 * Executor that maps ZugangAbgang parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerZugangAbgang : ISpAusfuehrer<IBuchungsparameterZugangAbgang, BuchungsergebnisZugangAbgang>
    {
    }
}
