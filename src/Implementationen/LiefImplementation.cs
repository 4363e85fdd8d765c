using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
	/// <summary>
	/// The service of the suppliers, over the LiefMapper (read only).
	/// </summary>
	public class LiefImplementation : ImplementationenBasis<Lief, ILiefMapper>, ILiefService
	{
		public LiefImplementation()
			: base(new LiefMapper())
		{
		}

		public LiefImplementation(ILiefMapper mapper)
			: base(mapper)
		{
		}

		public LiefImplementation(ILiefMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}
	}
}
