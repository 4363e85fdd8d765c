/*
 * WCF contract that offers only the shared base operations for Rqbk rows.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	[ServiceContract]
	public interface IRqbkService : IBasisService<Rqbk>
	{
	}
}
