using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the free discount lines (dbo.rabf).
	/// </summary>
	[ServiceContract]
	public interface IRabfService : IBasisService<Rabf>, IImplementation<Rabf>
	{
		/// <summary>
		/// Saves the lines on the given database access, inside the caller's transaction.
		/// </summary>
		FehlerObjekt SpeichereListeInBestehenderTransaktion(ServerParameter serverParameter, IList<Rabf> liste, IDbZugriff dbZugriff);
	}
}
