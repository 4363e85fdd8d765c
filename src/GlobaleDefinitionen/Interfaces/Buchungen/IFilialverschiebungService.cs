using System.ServiceModel;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// The branch-transfer service: books moves of stock from one branch to another.
	/// </summary>
	[ServiceContract]
	public interface IFilialverschiebungService : IBuchungService<BuchungFilialverschiebung>
	{
	}
}
