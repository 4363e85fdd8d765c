/*
 * Service for Prlp data whose behaviour comes from ImplementationenBasis; the constructors only
 * choose the mapper, by default one made by DatenMapperFabrikImplementationenBuchungen, and
 * optionally a session factory.
 */
using ElvoNex.Datenzugriff;
using Implementationen;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class PrlpImplementation : ImplementationenBasis<Prlp, IPrlpMapper>, IPrlpService
    {

        public PrlpImplementation()
            : base(DatenMapperFabrikImplementationenBuchungen.Erzeuge<IPrlpMapper>())
        {
        }

        public PrlpImplementation(IPrlpMapper mapper) : 
            base(mapper)
        {
        }

        public PrlpImplementation(IPrlpMapper mapper, IDbSessionFactory sessionFactory) :
            base(mapper, sessionFactory)
        {
        }
    }
}
