using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the branch records (dbo.fili).
	/// </summary>
	[ServiceContract]
	public interface IFiliService : IBasisService<Fili>
	{
	}
}
