/*
 * WCF contract that offers only the shared base operations for Rqfv rows.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	[ServiceContract]
	public interface IRqfvService : IBasisService<Rqfv>
	{
	}
}
