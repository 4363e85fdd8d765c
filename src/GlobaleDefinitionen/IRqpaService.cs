/*
 * WCF contract that offers only the shared base operations for Rqpa rows.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	[ServiceContract]
	public interface IRqpaService : IBasisService<Rqpa>
	{
	}
}
