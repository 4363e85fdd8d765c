/*
 * Binds the shared booking base to BuchungDispoVerteilung without a service interface; the
 * constructor only forwards the factory and processor to the base.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class DispoVerteilungImplementation : BuchungImplementationBasis<BuchungDispoVerteilung>
    {
        public DispoVerteilungImplementation()
        {
        }

        public DispoVerteilungImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter)
            : base(factory, buchungsverarbeiter)
        {
        }
    }
}
