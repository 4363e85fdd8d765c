using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the suppliers (dbo.lief).
	/// </summary>
	[ServiceContract]
	public interface ILiefService : IBasisService<Lief>, IImplementation<Lief>
	{
	}
}
