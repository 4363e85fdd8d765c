using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the product groups (dbo.wgru).
	/// </summary>
	[ServiceContract]
	public interface IWgruService : IBasisService<Wgru>, IImplementation<Wgru>
	{
	}
}
