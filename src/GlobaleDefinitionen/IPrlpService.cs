using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the price-tier positions (dbo.prlp).
	/// </summary>
	[ServiceContract]
	public interface IPrlpService : IBasisService<Prlp>, IImplementation<Prlp>
	{
	}
}
