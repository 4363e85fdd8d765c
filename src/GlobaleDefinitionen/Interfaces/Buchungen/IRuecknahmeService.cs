using System.ServiceModel;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// The return service: books articles taken back from customers.
	/// </summary>
	[ServiceContract]
	public interface IRuecknahmeService : IBuchungService<BuchungRuecknahme>
	{
	}
}
