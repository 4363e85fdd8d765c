/*
 * WCF contract that offers only the shared base operations for Rqvk rows.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	[ServiceContract]
	public interface IRqvkService : IBasisService<Rqvk>
	{
	}
}
