using System.ServiceModel;
using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the customer orders (dbo.diku), read by the goods receipt's labels.
	/// </summary>
	[ServiceContract]
	public interface IDikuService : IBasisService<Diku>
	{
		/// <summary>
		/// Binds the service to the caller's database access; not an operation of the contract.
		/// </summary>
		void InitialisiereImplementation(IDbZugriff dbZugriff);
	}
}
