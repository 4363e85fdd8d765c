/*
 * WCF contract that adds one query to the shared operations: the transfer stock rows for a given
 * TsfArtikel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The transfer-stock service.
	/// </summary>
	[ServiceContract]
	public interface ITrbeService : IBasisService<Trbe>
	{
		[OperationContract]
		IList<Trbe> HoleTransferbestandFuer(ServerParameter serverParameter, TsfArtikel artikel);
	}
}

