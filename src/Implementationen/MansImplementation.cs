using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
	/// <summary>
	/// The service of the client settings, over the MansMapper (read only).
	/// </summary>
	public class MansImplementation : ImplementationenBasis<Mans, IMansMapper>, IMansService
	{
		public MansImplementation()
			: base(new MansMapper())
		{
		}

		public MansImplementation(IMansMapper mapper)
			: base(mapper)
		{
		}

		public MansImplementation(IMansMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}
	}
}
