using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the discount headers (dbo.rabk).
	/// </summary>
	[ServiceContract]
	public interface IRabkService : IBasisService<Rabk>, IImplementation<Rabk>
	{
	}
}
