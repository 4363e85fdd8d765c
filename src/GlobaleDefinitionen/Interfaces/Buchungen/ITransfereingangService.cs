using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen.Buchungen;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// The transfer-receipt service: books the open delivery-note positions of a transfer as received.
	/// </summary>
	[ServiceContract]
	public interface ITransfereingangService : IBuchungService<BuchungTransfereingang>
	{
		[OperationContract]
		FehlerObjekt BucheTransfereingangFuer(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen);
	}
}
