using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the customer orders (dbo.diku), read by the goods receipt's labels.
	/// </summary>
	[ServiceContract]
	public interface IDikuService : IBasisService<Diku>, IImplementation<Diku>
	{
	}
}
