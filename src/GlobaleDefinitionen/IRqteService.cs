/*
 * WCF contract that offers only the shared base operations for Rqte rows.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	[ServiceContract]
	public interface IRqteService : IBasisService<Rqte>
	{
	}
}
