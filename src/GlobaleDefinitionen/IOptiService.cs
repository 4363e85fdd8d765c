using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The service of the option records (dbo.opti).
	/// </summary>
	[ServiceContract]
	public interface IOptiService : IBasisService<Opti>, IImplementation<Opti>
	{
		/// <summary>
		/// The options of the client whose numbers the comma-separated list names ("5132,5135");
		/// numbers without a record are missing from the result.
		/// </summary>
		[OperationContract]
		ObservableCollection<Opti> HoleOptionenMitKeyListeFuer(ServerParameter serverParameter, string optionen);

		/// <summary>
		/// The value of one option of the client as a number; the default when the option has no
		/// record or its value is no number.
		/// </summary>
		[OperationContract]
		int HoleIntWertMitDefault(ServerParameter serverParameter, short option, int standardwert);
	}
}
