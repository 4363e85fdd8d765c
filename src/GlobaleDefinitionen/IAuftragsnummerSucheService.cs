/*
 * WCF contract with two look-ups of identical shape, one for own and one for foreign order
 * numbers. keyLief is nullable, so a caller can pass no supplier key.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The order-number search.
	/// </summary>
	[ServiceContract]
	public interface IAuftragsnummerSucheService : IBasisService<Auftragsnummer>
	{
		[OperationContract]
		IList<Auftragsnummer> ErmittleEigeneAuftragsnummern(ServerParameter serverParameter, string auftragsnummer, int? keyLief, int anzahl);

		[OperationContract]
		IList<Auftragsnummer> ErmittleFremdAuftragsnummern(ServerParameter serverParameter, string auftragsnummer, int? keyLief, int anzahl);
	}
}

