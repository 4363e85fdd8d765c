using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the goods-movement rows.
	/// </summary>
	[ServiceContract]
	public interface IWabeService : IBasisService<Wabe>, IImplementation<Wabe>
	{
	}
}

