using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the client settings (dbo.mans).
	/// </summary>
	[ServiceContract]
	public interface IMansService : IBasisService<Mans>, IImplementation<Mans>
	{
	}
}
