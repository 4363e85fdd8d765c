using System.ServiceModel;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// The order-increase service: books order increases.
	/// </summary>
	[ServiceContract]
	public interface IDispoPlusService : IBuchungService<BuchungDispoPlus>
	{
	}
}
