/*
 * Executor that maps PreislagenKorrektur parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerPreislagenKorrektur : ISpAusfuehrer<IBuchungsparameterPreislagenKorrektur, BuchungsergebnisPreislagenKorrektur>
    {
    }
}
