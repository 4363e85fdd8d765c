using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
	/// <summary>
	/// The service of the product groups, over the WgruMapper (read only).
	/// </summary>
	public class WgruImplementation : ImplementationenBasis<Wgru, IWgruMapper>, IWgruService
	{
		public WgruImplementation()
			: base(new WgruMapper())
		{
		}

		public WgruImplementation(IWgruMapper mapper)
			: base(mapper)
		{
		}

		public WgruImplementation(IWgruMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}
	}
}
