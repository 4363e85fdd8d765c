/*
 * WCF contract for the open order quantities of one keyAgru/keyAaus pair, with a second query also
 * narrowed by bestNr for goods receipt.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the open order quantities.
	/// </summary>
	[ServiceContract]
	public interface IOffeneArtikelAuftragsPositionService : IBasisService<OffeneArtikelAuftragsPosition>
	{
		[OperationContract]
		IList<OffeneArtikelAuftragsPosition> HoleOffeneDispos(ServerParameter serverParameter, int keyAgru, byte keyAaus);

		[OperationContract]
		IList<OffeneArtikelAuftragsPosition> HoleOffeneDisposFuerWareneingang(ServerParameter serverParameter, int keyAgru, byte keyAaus, int bestNr);
	}
}

