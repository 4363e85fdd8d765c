using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the commission-warehouse receipt lines.
	/// </summary>
	[ServiceContract]
	public interface IWabeWePositionService : IBasisService<WabeWePosition>, IImplementation<WabeWePosition>
	{
	}
}

