/*
 * Exposes Rqpa records as IRqpaService and IImplementation<Rqpa> with no members of its own. Its
 * behaviour comes from ImplementationenBasis, configured with a new RqpaMapper or a supplied
 * mapper and optional session factory.
 */
namespace Implementationen
{
  using ElvoNex.Datenzugriff;
  using GlobaleDefinitionen;

  public	class	RqpaImplementation : ImplementationenBasis<GlobaleDefinitionen.Rqpa, IRqpaMapper>, GlobaleDefinitionen.IRqpaService, GlobaleDefinitionen.IImplementation<GlobaleDefinitionen.Rqpa>
	{
		public	RqpaImplementation ()
			: base(new RqpaMapper())
		{
		}

		public RqpaImplementation(IRqpaMapper mapper)
			: base(mapper)
		{
		}

		public RqpaImplementation(IRqpaMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}
	}
}
