/*
 * Binds the shared booking base to BuchungDispoMinus and offers it as IDispoMinusService; all
 * behaviour comes from the base, which receives the session factory and processor.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Interfaces.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class DispoMinusImplementation : BuchungImplementationBasis<BuchungDispoMinus>, IDispoMinusService
    {
        public DispoMinusImplementation()
        {
        }

        public DispoMinusImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter)
            : base(factory, buchungsverarbeiter)
        {
        }
    }
}
