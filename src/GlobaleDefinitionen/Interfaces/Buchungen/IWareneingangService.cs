using System.ServiceModel;
using GlobaleDefinitionen.Buchungen;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// The goods-receipt service: books incoming goods with their purchase conditions.
	/// </summary>
	[ServiceContract]
	public interface IWareneingangService : IBuchungService<BuchungWareneingang>
	{
	}
}
