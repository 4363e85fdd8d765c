using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The operations that every table service offers through ImplementationenBasis: read all
	/// records of the client, read by filter, read one, save, delete one and delete by filter.
	/// </summary>
	[ServiceContract]
	public interface IBasisService<T>
	{
		[OperationContract]
		ObservableCollection<T> HoleAlle(ServerParameter serverParameter);

		[OperationContract]
		ObservableCollection<T> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

		[OperationContract]
		T HoleEinen(ServerParameter serverParameter, T element);

		[OperationContract]
		FehlerObjekt Speichere(ServerParameter serverParameter, T element);

		[OperationContract]
		FehlerObjekt SpeichereListe(ServerParameter serverParameter, IList<T> liste);

		[OperationContract]
		FehlerObjekt Loesche(ServerParameter serverParameter, T element);

		[OperationContract]
		FehlerObjekt LoescheFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
	}
}
