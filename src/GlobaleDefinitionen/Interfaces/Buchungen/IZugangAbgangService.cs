using System.ServiceModel;
using GlobaleDefinitionen.Buchungen;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// The stock service: books additions to and removals from a branch's stock.
	/// </summary>
	[ServiceContract]
	public interface IZugangAbgangService : IBuchungService<BuchungZugangAbgang>
	{
	}
}
