using System.ServiceModel;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Interfaces.Buchungen;

namespace GlobaleDefinitionen.Interfaces.Basis
{
	/// <summary>
	/// The order purchase-conditions service: books purchase conditions of order lines.
	/// </summary>
	[ServiceContract]
	public interface IBuchungDispoEkKonditionenService : IBuchungService<BuchungDispoEkKonditionen>
	{
	}
}
