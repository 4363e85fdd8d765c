/*
 * Result type of this correction booking, adding nothing to Buchungsergebnis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.Buchungen
{
    public class BuchungsergebnisMengenKorrekturFuerLagerRetoure : Buchungsergebnis
    {
    }
}
