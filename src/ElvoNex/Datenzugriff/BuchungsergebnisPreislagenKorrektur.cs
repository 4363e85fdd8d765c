/*
 * Result type of this booking, adding nothing to Buchungsergebnis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisPreislagenKorrektur : Buchungsergebnis
    {
    }
}
