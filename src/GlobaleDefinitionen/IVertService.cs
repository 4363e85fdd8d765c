using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the distribution records (dbo.vert).
	/// </summary>
	[ServiceContract]
	public interface IVertService : IBasisService<Vert>
	{
	}
}
