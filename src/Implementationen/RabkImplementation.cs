using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
	/// <summary>
	/// The service of the discount headers, over the RabkMapper.
	/// </summary>
	public class RabkImplementation : ImplementationenBasis<Rabk, IRabkMapper>, IRabkService
	{
		public RabkImplementation()
			: base(new RabkMapper())
		{
		}

		public RabkImplementation(IRabkMapper mapper)
			: base(mapper)
		{
		}

		public RabkImplementation(IRabkMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}
	}
}
