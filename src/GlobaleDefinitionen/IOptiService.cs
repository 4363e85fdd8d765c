using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the option records (dbo.opti).
	/// </summary>
	[ServiceContract]
	public interface IOptiService : IBasisService<Opti>
	{
		/// <summary>
		/// The options of the client whose numbers the comma-separated list names ("5132,5135");
		/// numbers without a record are missing from the result.
		/// </summary>
		[OperationContract]
		ObservableCollection<Opti> HoleOptionenMitKeyListeFuer(ServerParameter serverParameter, string optionen);
	}
}
