using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the discount positions (dbo.prap) that purchase prices point to by their key.
	/// </summary>
	[ServiceContract]
	public interface IRabattPositionsService : IBasisService<Prap>, IImplementation<Prap>
	{
		[OperationContract]
		int SpeichereRabatte(ServerParameter serverParameter, IList<Prap> rabatte);
	}
}
