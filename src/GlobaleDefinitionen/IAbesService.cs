/*
 * WCF contract for stock figures. Each OperationContract member is exposed to clients and takes a
 * ServerParameter first, then supplier or article keys. Results reach the caller serialized, so
 * returned lists belong to the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.GlobaleDefinitionen.Artikelverwaltung;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The stock service: stock figures of an article by branch and size.
	/// </summary>
	[ServiceContract]
	public interface IAbesService : IBasisService<Abes>
	{
		[OperationContract]
		IList<Abes> HoleAlleNosDaten(ServerParameter parameter, int keyLief);

		[OperationContract]
		Abes ErmittleBestandssummenFuer(ServerParameter parameter, int keyAgru);

		[OperationContract]
		IList<int> ErmittleBereitsDisponierteFilialen(ServerParameter parameter, int keyAgru, byte keyAaus);

		[OperationContract]
		IList<int> ErmittleBereitsBelieferteFilialen(ServerParameter parameter, int keyAgru, byte keyAaus);

		[OperationContract]
		MinMaxIndex ErmittleMinMaxIndex(ServerParameter parameter, int keyAgru, byte keyAaus);
	}
}

