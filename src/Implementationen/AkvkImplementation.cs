/*
 * WCF service for Akvk rows built on the shared base; the default constructor creates a new
 * AkvkMapper, and the other constructors take a mapper and optionally a session factory.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
	/// <summary>
	/// The service of the suppliers' sales-price calculation rules, over the AkvkMapper.
	/// </summary>
	public class AkvkImplementation : ImplementationenBasis<Akvk, IAkvkMapper>, IAkvkService
	{
		public AkvkImplementation()
			: base(new AkvkMapper())
		{
		}

		public AkvkImplementation(IAkvkMapper mapper)
			: base(mapper)
		{
		}

		public AkvkImplementation(IAkvkMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}

		/// <summary>
		/// Forwards straight to the mapper, so it reads over whatever database access the mapper
		/// currently holds.
		/// </summary>
		public IList<Akvk> HoleAlleFuerLieferanten(ServerParameter serverParameter, int keyLief)
		{
			return Mapper.HoleAlleFuerLieferanten(serverParameter, keyLief);
		}
	}
}
