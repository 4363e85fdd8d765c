/*
 * Exposes Rqvk records as IRqvkService and IImplementation<Rqvk> with no members of its own. Its
 * behaviour comes from ImplementationenBasis, configured with a new RqvkMapper or a supplied
 * mapper and optional session factory.
 */
namespace Implementationen
{
	using ElvoNex.Datenzugriff;
	using GlobaleDefinitionen;

	public	class	RqvkImplementation : ImplementationenBasis<GlobaleDefinitionen.Rqvk, IRqvkMapper>, GlobaleDefinitionen.IRqvkService, GlobaleDefinitionen.IImplementation<GlobaleDefinitionen.Rqvk>
	{
		public	RqvkImplementation ()
			: base(new RqvkMapper())
		{
		}

		public RqvkImplementation(IRqvkMapper mapper)
			: base(mapper)
		{
		}

		public RqvkImplementation(IRqvkMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}
	}
}
