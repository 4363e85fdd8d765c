/*
 * Exposes Rqte records through ImplementationenBasis under the IRqteService and
 * IImplementation<Rqte> contracts. The parameterless constructor builds its own RqteMapper, and
 * the other two take a caller-supplied mapper and, optionally, a session factory.
 */
namespace ElvoNex.Implementationen.Buchungen.WebService.Implementationen
{
	using ElvoNex.Datenzugriff;
	using global::GlobaleDefinitionen;
	using global::Implementationen;

	public	class	RqteImplementation : ImplementationenBasis<global::GlobaleDefinitionen.Rqte, IRqteMapper>, global::GlobaleDefinitionen.IRqteService, global::GlobaleDefinitionen.IImplementation<global::GlobaleDefinitionen.Rqte>
	{
		public	RqteImplementation ()
			: base(new RqteMapper())
		{
		}

		public RqteImplementation(IRqteMapper mapper)
			: base(mapper)
		{
		}

		public RqteImplementation(IRqteMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}
	}
}
