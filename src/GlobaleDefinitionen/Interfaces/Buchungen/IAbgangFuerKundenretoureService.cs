using System.ServiceModel;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// Books stock out for a customer return.
	/// </summary>
	[ServiceContract]
	public interface IAbgangFuerKundenretoureService : IBuchungService<BuchungAbgangFuerKundenretoure>
	{
	}
}
