using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen.Buchungen;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// Cancels the receipt of a transfer that was booked without the transfer account.
	/// </summary>
	[ServiceContract]
	public interface ITransfereingangFilialverschiebungService : IBuchungService<BuchungEmpfangStornoOhneTransferkonto>
	{
		[OperationContract]
		FehlerObjekt Storniere(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen);
	}
}
