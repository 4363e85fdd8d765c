/*
 * Exposes Rqwe records as IRqweService and IImplementation<Rqwe> with no members of its own. Its
 * behaviour comes from ImplementationenBasis, configured with a new RqweMapper or a supplied
 * mapper and optional session factory.
 */
namespace Implementationen
{
  using ElvoNex.Datenzugriff;
  using GlobaleDefinitionen;

  public	class	RqweImplementation : ImplementationenBasis<GlobaleDefinitionen.Rqwe, IRqweMapper>, GlobaleDefinitionen.IRqweService, GlobaleDefinitionen.IImplementation<GlobaleDefinitionen.Rqwe>
	{
		public	RqweImplementation ()
			: base(new RqweMapper())
		{
		}

		public RqweImplementation(IRqweMapper mapper)
			: base(mapper)
		{
		}

		public RqweImplementation(IRqweMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}
	}
}
