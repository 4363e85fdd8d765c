using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
	/// <summary>
	/// The service of the distributions, over the VertMapper.
	/// </summary>
	public class VertImplementation : ImplementationenBasis<Vert, IVertMapper>, IVertService
	{
		public VertImplementation()
			: base(new VertMapper())
		{
		}

		public VertImplementation(IVertMapper mapper)
			: base(mapper)
		{
		}

		public VertImplementation(IVertMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}
	}
}
