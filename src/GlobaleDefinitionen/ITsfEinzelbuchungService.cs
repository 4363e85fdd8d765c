using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The single transfer: stock check and booking of shipments and receipts.
	/// </summary>
	[ServiceContract]
	public interface ITsfEinzelbuchungService : IBasisService<TsfArtikel>
	{
		[OperationContract]
		TsfBestandsabfrageErgebnis IstBestandGroesserGleichNull(ServerParameter serverParameter, TsfArtikel artikel, int mengeErfasst);

		[OperationContract]
		FehlerObjekt BucheListe(ServerParameter serverParameter, IList<TsfArtikel> artikelListe, bool transfer);
	}
}
