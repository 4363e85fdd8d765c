/*
 * Executor that maps ZugangFuerRetoure parameters to their result type.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerZugangFuerRetoure : ISpAusfuehrer<IBuchungsparameterZugangFuerRetoure, BuchungsergebnisZugangFuerRetoure>
    {
    }
}
