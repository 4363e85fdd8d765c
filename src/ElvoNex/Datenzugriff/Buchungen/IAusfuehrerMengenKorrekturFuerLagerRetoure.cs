/*
 * Executor contract fixing the generic executor's parameter and result types for this correction.
 */
namespace ElvoNex.Datenzugriff.Buchungen
{
    public interface IAusfuehrerMengenKorrekturFuerLagerRetoure : ISpAusfuehrer<IBuchungsparameterMengenKorrekturFuerLagerRetoure, BuchungsergebnisMengenKorrekturFuerLagerRetoure>
    {
    }
}
