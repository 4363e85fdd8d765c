using System;
using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The article-price service: current prices, history, future dates, the current sales price
	/// and the sales markup of an article; saving prices with their follow-ups.
	/// </summary>
	[ServiceContract]
	public interface IArtikelpreiseService : IBasisService<Artikelpreise>
	{
		/// <summary>
		/// Binds the service to the caller's database access (not an operation; in-process only).
		/// </summary>
		void InitialisiereImplementation(IDbZugriff dbZugriff);

		[OperationContract]
		IList<DateTime> HoleAlleDatumswerteVonZukuenftigenPreisen(ServerParameter serverparameter, int keyAgru, byte keyAaus);

		[OperationContract]
		IList<VkKalkulation> ErmittleKalkulationFuer(ServerParameter serverParameter, Agru grunddaten);

		[OperationContract]
		Artikelpreise LadeArtikelpreise(ServerParameter serverParameter, int keyAgru, byte keyAaus);

		[OperationContract]
		Artikelpreise LadeArtikelpreiseMitHistorie(ServerParameter serverParameter, int keyAgru, byte keyAaus);

		[OperationContract]
		Arvk HoleAktuelleVerkaufsPreiseFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus, int keyFili, byte posRef, DateTime preisDatum);
	}
}
