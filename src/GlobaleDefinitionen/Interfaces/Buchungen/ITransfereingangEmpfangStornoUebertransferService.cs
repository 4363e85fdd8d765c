using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen.Buchungen;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// Cancels the receipt of a transfer through the transfer account.
	/// </summary>
	[ServiceContract]
	public interface ITransfereingangEmpfangStornoUebertransferService : IBuchungService<BuchungEmpfangStornoMitTransferkonto>
	{
		[OperationContract]
		FehlerObjekt Storniere(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen);
	}
}
