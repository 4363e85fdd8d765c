/*
 * WCF contract for order quantities per branch and size; every operation takes a ServerParameter
 * first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the ordered quantities per branch and size.
	/// </summary>
	[ServiceContract]
	public interface IBpagService : IBasisService<Bpag>
	{
		[OperationContract]
		FehlerObjekt AendereVerteilung(ServerParameter serverParameter, IList<BpagParameter> parameterListe, int keyVert);

		/// <summary>
		/// von and bis bound the period that the caller chooses here.
		/// </summary>
		[OperationContract]
		ObservableCollection<Bpag> ErmittleOffeneDispoMengeFuer(ServerParameter parameter, int keyAgru, byte keyAaus, DateTime von, DateTime bis);

		[OperationContract]
		IList<Bpag> HoleAlleFuerAuftragsNrLieferant(ServerParameter parameter, IList<Filterkriterium> filter, string auftragsnr);

		[OperationContract]
		IList<Bpag> HoleAlleOhneAuftragsNrLieferant(ServerParameter parameter, IList<Filterkriterium> filter);

		/// <summary>
		/// Unlike the IBkopService operation of the same name, it takes no auftragsNr.
		/// </summary>
		[OperationContract]
		FehlerObjekt AktualisiereEdiDateiInfos(ServerParameter parameter, int bestNr, string bestDatei);

		/// <summary>
		/// Nullable, so the result may carry no date.
		/// </summary>
		[OperationContract]
		DateTime? ErmittleNaechstenLieferterminFuer(ServerParameter parameter, int keyAgru, byte keyAaus);

		/// <summary>
		/// Takes no date or key, so the caller does not choose the seven-day window or the scope.
		/// </summary>
		[OperationContract]
		int ErmittleDispomengeDerNaechsten7Tage(ServerParameter parameter);

		[OperationContract]
		int ErmittleNosDispomenge(ServerParameter parameter);

		[OperationContract]
		Bpag ErmittleAnzahlDerFilialenImAuftrag(ServerParameter parameter, int bestNr);
	}
}

