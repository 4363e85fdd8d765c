/*
 * WCF contract that offers only the shared base operations for Rqts rows.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	[ServiceContract]
	public interface IRqtsService : IBasisService<Rqts>
	{
	}
}
