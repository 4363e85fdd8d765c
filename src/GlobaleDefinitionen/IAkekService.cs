/*
 * WCF contract for purchase conditions; every operation takes a ServerParameter first. Look-ups
 * return either ObservableCollection<Akek> or List<Akek>. The save operations take a List<Akek>
 * and return one, because a service call serializes its arguments, so server-side changes never
 * reach the caller's own objects.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The purchase-condition service of the suppliers: conditions, sequence numbers, extra
	/// order and article discounts and the conditions of an assignment.
	/// </summary>
	[ServiceContract]
	public interface IAkekService : IBasisService<Akek>
	{
		[OperationContract]
		ObservableCollection<Akek> HoleLieferantenKonditionen(ServerParameter parameter, IList<Filterkriterium> filterkriterien);

		[OperationContract]
		int HoleLaufendeNummer(ServerParameter parameter, int keyLief);

		[OperationContract]
		ErweiterteRabattParameter HoleRabattkalkulationFuer(ServerParameter parameter, KonditionFilterParameter filterParameter);

		[OperationContract]
		ObservableCollection<Akek> HoleEkKonditionenFuerLieferanten(ServerParameter serverParameter, IList<string> lieferantenLief);

		/// <summary>
		/// Reports its outcome as a FehlerObjekt rather than handing back saved data.
		/// </summary>
		[OperationContract]
		FehlerObjekt SpeichereZusatzrabatte(ServerParameter parameter, int keyLief, int keyAgru, int bestellnummer, ErweiterteZusatzrabatte zusatzrabatte);

		[OperationContract]
		List<Akek> HoleFuerZuordnungen(ServerParameter serverParameter, IList<int> akezListe);

		/// <summary>
		/// Takes one list and returns another, so the caller must continue with the returned list,
		/// not the one it passed in.
		/// </summary>
		[OperationContract]
		List<Akek> ZusammenfassenDerKonditionen(ServerParameter serverParameter, List<Akek> konditionen);

		[OperationContract]
		ObservableCollection<Akek> HoleKonditionenFuerWe(ServerParameter parameter, KonditionFilterParameter filterParameter);

		[OperationContract]
		List<Akek> SpeichereNeueKonditionen(ServerParameter parameter, List<Akek> konditionen);

		[OperationContract]
		List<Akek> SpeichereKonditionenVonAuftragsbearbeitung(ServerParameter parameter, List<Akek> konditionen);

		[OperationContract]
		List<Akek> SpeichereKonditionen(ServerParameter parameter, List<Akek> konditionen);
	}
}
