/*
 * WCF contract that, besides the shared operations, looks up delivery-note numbers from a number,
 * an optional supplier key and a count.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The delivery-note search.
	/// </summary>
	[ServiceContract]
	public interface ILieferscheinnummerSucheService : IBasisService<Lieferscheinnummer>
	{
		[OperationContract]
		IList<Lieferscheinnummer> ErmittleLieferscheinnummern(ServerParameter serverParameter, string lieferscheinnummer, int? keyLief, int anzahl);
	}
}

