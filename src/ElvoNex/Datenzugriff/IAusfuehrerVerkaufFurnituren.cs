/*
 * Executor that maps VerkaufFurnituren parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerVerkaufFurnituren : ISpAusfuehrer<IBuchungsparameterVerkaufFurnituren, BuchungsergebnisVerkaufFurnituren>
    {
    }
}
