/*
 * Executor that maps KassenBonPositionen parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerKassenBonPositionen : ISpAusfuehrer<IBuchungsparameterKassenBonPositionen, BuchungsergebnisKassenBonPositionen>
    {
    }
}
