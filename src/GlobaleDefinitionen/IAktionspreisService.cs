using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The promotional-price service: the current promotional prices of an article variant.
	/// </summary>
	[ServiceContract]
	public interface IAktionspreisService : IBasisService<Aktionspreis>
	{
		[OperationContract]
		Ergebnis<ObservableCollection<Aktionspreis>> LadeAktionspreise(ServerParameter serverParameter, int keyAgru, byte keyAaus);
	}
}
