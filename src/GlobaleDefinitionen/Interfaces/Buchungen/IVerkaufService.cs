using System.ServiceModel;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// The sale service: books sales.
	/// </summary>
	[ServiceContract]
	public interface IVerkaufService : IBuchungService<BuchungVerkauf>
	{
	}
}
