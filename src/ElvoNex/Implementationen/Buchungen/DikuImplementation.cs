/*
 * Service for Diku customer orders that puts ImplementationenBasis over a mapper: by default a new
 * DikuMapper, or an injected mapper and session factory.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Reads customer orders (Diku) for the goods receipt's labels.
    /// </summary>
    public class DikuImplementation : ImplementationenBasis<Diku, IDikuMapper>, IDikuService
    {
        public DikuImplementation() : base(new DikuMapper())
        {
        }

        public DikuImplementation(IDikuMapper mapper) : base(mapper)
        {
        }

        public DikuImplementation(IDikuMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }
    }
}
