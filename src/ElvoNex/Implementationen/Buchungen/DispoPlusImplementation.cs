/*
 * Binds the shared booking base to BuchungDispoPlus and offers it as IDispoPlusService; all
 * behaviour comes from the base, which receives the session factory and processor.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Interfaces.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class DispoPlusImplementation : BuchungImplementationBasis<BuchungDispoPlus>, IDispoPlusService
    {
        public DispoPlusImplementation()
        {
        }

        public DispoPlusImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter)
            : base(factory, buchungsverarbeiter)
        {
        }
    }
}
