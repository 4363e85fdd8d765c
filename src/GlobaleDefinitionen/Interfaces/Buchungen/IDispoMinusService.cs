using System.ServiceModel;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// The order-decrease service: books order decreases.
	/// </summary>
	[ServiceContract]
	public interface IDispoMinusService : IBuchungService<BuchungDispoMinus>
	{
	}
}
