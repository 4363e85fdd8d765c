using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the suppliers' sales-price calculation rules (dbo.akvk).
	/// </summary>
	[ServiceContract]
	public interface IAkvkService : IBasisService<Akvk>, IImplementation<Akvk>
	{
		[OperationContract]
		IList<Akvk> HoleAlleFuerLieferanten(ServerParameter serverParameter, int keyLief);
	}
}
