using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
	/// <summary>
	/// The service of the branches, over the FiliMapper.
	/// </summary>
	public class FiliImplementation : ImplementationenBasis<Fili, IFiliMapper>, IFiliService
	{
		public FiliImplementation()
			: base(new FiliMapper())
		{
		}

		public FiliImplementation(IFiliMapper mapper)
			: base(mapper)
		{
		}

		public FiliImplementation(IFiliMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}
	}
}
