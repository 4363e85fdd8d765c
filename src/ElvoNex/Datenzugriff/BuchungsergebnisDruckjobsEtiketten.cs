/*
 * Result type of this print-job call, adding nothing to Buchungsergebnis.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisDruckjobsEtiketten : Buchungsergebnis
    {
    }
}
