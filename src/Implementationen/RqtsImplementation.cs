/*
 * Exposes Rqts records as IRqtsService and IImplementation<Rqts> with no members of its own. Its
 * behaviour comes from ImplementationenBasis, configured with a new RqtsMapper or a supplied
 * mapper and optional session factory.
 */
namespace Implementationen
{
  using ElvoNex.Datenzugriff;
  using GlobaleDefinitionen;

  public	class	RqtsImplementation : ImplementationenBasis<GlobaleDefinitionen.Rqts, IRqtsMapper>, GlobaleDefinitionen.IRqtsService, GlobaleDefinitionen.IImplementation<GlobaleDefinitionen.Rqts>
	{
		public	RqtsImplementation ()
			: base(new RqtsMapper())
		{
		}

		public RqtsImplementation(IRqtsMapper mapper)
			: base(mapper)
		{
		}

		public RqtsImplementation(IRqtsMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}
	}
}
