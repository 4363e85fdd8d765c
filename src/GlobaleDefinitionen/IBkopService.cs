/*
 * WCF contract for order headers, with a ServerParameter first on every operation. Results come
 * back as a Bkop, a string or list, or an error report. Error reporting takes three shapes:
 * FehlerObjekt, IEnumerable<Fehler>, and nothing at all for the void update.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The order-header service: new orders, status, season and look-ups.
	/// </summary>
	[ServiceContract]
	public interface IBkopService : IBasisService<Bkop>
	{
		/// <summary>
		/// Binds the service to the caller's database access (AkekImplementation). Not an operation;
		/// declared here rather than by extending IImplementation&lt;Bkop&gt;, since Mono's WCF takes
		/// a second base interface for the contract itself and adds the operation behaviours twice.
		/// </summary>
		void InitialisiereImplementation(IDbZugriff dbZugriff);

		[OperationContract]
		FehlerObjekt SetzeStatusAufBestelltUndDruckDatum(ServerParameter serverParameter, List<int> bestNrListe);

		[OperationContract]
		FehlerObjekt AktualisiereAuftragsSaison(ServerParameter serverParameter, int saison, IList<int> bestellNummern);

		[OperationContract]
		FehlerObjekt SetzeStatusAufBestellt(ServerParameter serverParameter, List<int> bestNrListe);

		/// <summary>
		/// The nullable result leaves room for returning no key.
		/// </summary>
		[OperationContract]
		int? HoleKeyLiefDerLetztenBestellungFuer(ServerParameter parameter, int keyAgru);

		/// <summary>
		/// keyFiliLieferort is nullable here and in HoleJuengsteOffeneAuftragMitSaisonUndLieferort,
		/// which also takes nullable keySaison and keyVert.
		/// </summary>
		[OperationContract]
		Bkop SucheOffenenAuftrag(ServerParameter parameter, int keyLief, string bkopBeig, int? keyFiliLieferort);

		[OperationContract]
		Bkop HoleJuengstenOffenenAuftrag(ServerParameter parameter, int keyLief);

		[OperationContract]
		string HoleLetzteAuftragsnummer(ServerParameter serverParameter, string auftragsnummer);

		[OperationContract]
		IList<string> HoleAuftragsnummern(ServerParameter serverParameter, string auftragsnummer);

		/// <summary>
		/// Takes the same arguments as ErstelleNeuenAuftragMitPraefix except the prefix; keyVert
		/// may be null in both.
		/// </summary>
		[OperationContract]
		Bkop ErstelleNeuenAuftrag(ServerParameter parameter, int keyLief, int? keyVert);

		[OperationContract]
		Bkop ErstelleNeuenAuftragMitPraefix(ServerParameter parameter, int keyLief, int? keyVert, string auftragsnummerPraefix);

		/// <summary>
		/// Returns void, so the caller gets no error object back; a failure can surface only as a
		/// fault of the call itself.
		/// </summary>
		[OperationContract]
		void AktualisiereMitStatusWeUndAuftragsNrLieferant(ServerParameter serverParameter, int bestNr, byte statusWe, string auftragsNrLieferant, string hinweis);

		[OperationContract]
		IEnumerable<Fehler> AktualisiereBemerkung(ServerParameter serverParameter, int bestellNr, string bemerkung);

		[OperationContract]
		IEnumerable<Fehler> AktualisiereArtEdiPdf(ServerParameter serverParameter, int bestellNr, byte? artEdiPdf);

		/// <summary>
		/// Shares its name with the IBpagService operation but additionally takes auftragsNr.
		/// </summary>
		[OperationContract]
		FehlerObjekt AktualisiereEdiDateiInfos(ServerParameter serverParameter, int bestNr, string bestDatei, string auftragsNr);

		[OperationContract]
		Bkop HoleBkopFuer(ServerParameter parameter, string auftragsnummer);

		[OperationContract]
		Bkop HoleBkopFuerBestellnummer(ServerParameter parameter, int bestellNr);

		[OperationContract]
		Bkop HoleJuengsteOffeneAuftragMitSaisonUndLieferort(ServerParameter serverParameter, int keyLief, string bkopBeig, int? keyFiliLieferort, int? keySaison, int? keyVert);

		[OperationContract]
		FehlerObjekt AktualisiereLieferant(ServerParameter serverParameter, string auftragsnummer, int keyLief);

		[OperationContract]
		FehlerObjekt AktualisiereAuftrag(ServerParameter serverParameter, Bkop bkop);
	}
}

