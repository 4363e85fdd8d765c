using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen.Buchungen;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// Books the receipt of a transfer as a return.
	/// </summary>
	[ServiceContract]
	public interface ITransferEmpfangFuerRetoureService : IBuchungService<BuchungEmpfangFuerRetoure>
	{
		/// <summary>
		/// Named apart on the wire from the inherited Buche of the booking list.
		/// </summary>
		[OperationContract(Name = "BucheEmpfangFuerRetoure")]
		FehlerObjekt Buche(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen);
	}
}
