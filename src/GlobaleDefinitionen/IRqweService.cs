/*
 * WCF contract that offers only the shared base operations for Rqwe rows.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	[ServiceContract]
	public interface IRqweService : IBasisService<Rqwe>
	{
	}
}
