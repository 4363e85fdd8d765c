/*
 * Exposes Rqfv records as IRqfvService and IImplementation<Rqfv> with no members of its own. Its
 * behaviour comes from ImplementationenBasis, configured with a new RqfvMapper or a supplied
 * mapper and optional session factory.
 */
namespace Implementationen
{
	using ElvoNex.Datenzugriff;
	using GlobaleDefinitionen;

	public	class	RqfvImplementation : ImplementationenBasis<GlobaleDefinitionen.Rqfv, IRqfvMapper>, GlobaleDefinitionen.IRqfvService, GlobaleDefinitionen.IImplementation<GlobaleDefinitionen.Rqfv>
	{
		public	RqfvImplementation ()
			: base(new RqfvMapper())
		{
		}

		public RqfvImplementation(IRqfvMapper mapper)
			: base(mapper)
		{
		}

		public RqfvImplementation(IRqfvMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}
	}
}
