/*
 * Offers sale bookings as a service whose behaviour comes from BuchungImplementationBasis typed to
 * BuchungVerkauf; the constructors only pass on, or leave to the base, the session factory and
 * booking processor.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Interfaces.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class VerkaufImplementation : BuchungImplementationBasis<BuchungVerkauf>, IVerkaufService
    {
        public VerkaufImplementation()
        {
        }

        public VerkaufImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter) : base(factory, buchungsverarbeiter)
        {
        }
    }
}
