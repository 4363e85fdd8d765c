using System.ServiceModel;
using GlobaleDefinitionen.Buchungen;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// The goods-receipt cancellation service: cancels booked goods receipts.
	/// </summary>
	[ServiceContract]
	public interface IWareneingangStornoService : IBuchungService<BuchungWareneingangStorno>
	{
	}
}
