using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the article base data (dbo.agru).
	/// </summary>
	[ServiceContract]
	public interface IAgruService : IBasisService<Agru>
	{
		/// <summary>
		/// The base data of one article of the client; null when there is none.
		/// </summary>
		[OperationContract]
		Agru HoleArtikelFuer(ServerParameter serverParameter, int keyAgru);
	}
}
