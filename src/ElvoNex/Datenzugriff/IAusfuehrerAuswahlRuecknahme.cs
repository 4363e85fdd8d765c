/*
 * Executor that maps AuswahlRuecknahme parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerAuswahlRuecknahme : ISpAusfuehrer<IBuchungsparameterAuswahlRuecknahme, BuchungsergebnisAuswahlRuecknahme>
    {
    }
}
