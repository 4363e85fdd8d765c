using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// A booking service: books a list of bookings in one transaction and returns their errors.
	/// Booking in a caller's transaction is for callers in the same process.
	/// </summary>
	[ServiceContract]
	public interface IBuchungService<T>
	{
		IList<IBuchungsergebnis> BuchungsergebnisListe { get; }

		[OperationContract]
		FehlerObjekt Buche(IList<T> buchungen);

		FehlerObjekt Buche(IList<T> buchungen, IDbZugriff dbZugriff);

		FehlerObjekt BucheOhneTransaktion(IList<T> buchungen);
	}
}
