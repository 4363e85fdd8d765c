/*
 * Executor that maps DispoEkKonditionen parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerDispoEkKonditionen : ISpAusfuehrer<IBuchungsparameterDispoEkKonditionen, BuchungsergebnisDispoEkKonditionen>
    {
    }
}
