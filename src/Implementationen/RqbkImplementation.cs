/*
 * Exposes Rqbk records as IRqbkService and IImplementation<Rqbk> with no members of its own. Its
 * behaviour comes from ImplementationenBasis, configured with a new RqbkMapper or a supplied
 * mapper and optional session factory.
 */
namespace Implementationen
{
  using ElvoNex.Datenzugriff;
  using GlobaleDefinitionen;

  public	class	RqbkImplementation : ImplementationenBasis<GlobaleDefinitionen.Rqbk, IRqbkMapper>, GlobaleDefinitionen.IRqbkService, GlobaleDefinitionen.IImplementation<GlobaleDefinitionen.Rqbk>
	{
		public	RqbkImplementation ()
			: base(new RqbkMapper())
		{
		}

		public RqbkImplementation(IRqbkMapper mapper)
			: base(mapper)
		{
		}

		public RqbkImplementation(IRqbkMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}
	}
}
