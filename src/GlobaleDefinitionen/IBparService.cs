/*
 * WCF contract that adds to the shared Bpar operations: key figures for a keyAgru/keyAaus pair,
 * filtered lists of lines with or without a supplier order number, and storing EDI file details
 * for an order number.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The order-line service.
	/// </summary>
	[ServiceContract]
	public interface IBparService : IBasisService<Bpar>
	{
		[OperationContract]
		KennzahlenWerteBpar HoleKennzahlenWerte(ServerParameter parameter, int keyAgru, byte keyAaus);

		[OperationContract]
		IList<Bpar> HoleAlleFuerAuftragsNrLieferant(ServerParameter parameter, IList<Filterkriterium> filter, string auftragsnr);

		[OperationContract]
		IList<Bpar> HoleAlleOhneAuftragsNrLieferant(ServerParameter parameter, IList<Filterkriterium> filter);

		[OperationContract]
		FehlerObjekt AktualisiereEdiDateiInfos(ServerParameter parameter, int bestNr, string bestDatei);
	}
}

