/*
 * Executor that maps VkAuswertKorrektur parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerVkAuswertKorrektur : ISpAusfuehrer<IBuchungsparameterVkAuswertKorrektur, BuchungsergebnisVkAuswertKorrektur>
    {
    }
}
