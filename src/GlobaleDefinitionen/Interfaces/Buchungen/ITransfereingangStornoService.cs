/*
 * WCF booking contract for cancelling transfer shipments; all three operations take the same Lsbp
 * lines and booking settings, and each returns a FehlerObjekt.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen.Buchungen;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// Cancels the shipping of a transfer, as stock or as return.
	/// </summary>
	[ServiceContract]
	public interface ITransfereingangStornoService : IBuchungService<BuchungTransfereingangStorno>
	{
		/// <summary>
		/// Both of these cancellations take the Lsbp lines to cancel; they differ only in whether
		/// the goods come back as stock or as a return.
		/// </summary>
		[OperationContract]
		FehlerObjekt StorniereVersandAlsBestand(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen);

		[OperationContract]
		FehlerObjekt StorniereVersandAlsRetoure(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen);

		[OperationContract]
		FehlerObjekt StorniereOffnenVersand(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen);
	}
}
