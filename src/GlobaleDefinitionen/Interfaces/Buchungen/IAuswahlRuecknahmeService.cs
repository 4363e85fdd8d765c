using System.ServiceModel;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// Books the take-back of a selection.
	/// </summary>
	[ServiceContract]
	public interface IAuswahlRuecknahmeService : IBuchungService<BuchungAuswahlRuecknahme>
	{
	}
}
