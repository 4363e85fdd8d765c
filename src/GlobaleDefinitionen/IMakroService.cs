using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The macro entries (dbo.makro): a text value a user keeps per form and name.
	/// </summary>
	[ServiceContract]
	public interface IMakroService : IBasisService<Makro>
	{
		/// <summary>
		/// The value of the user's entry; null when there is none.
		/// </summary>
		[OperationContract]
		string LadeMakroEintrag(ServerParameter serverParameter, string formular, string bezeichnung);

		/// <summary>
		/// Sets the value of the user's entry, creating the entry when there is none.
		/// </summary>
		[OperationContract]
		void AktualisiereMakroEintrag(ServerParameter serverParameter, string formular, string bezeichnung, string wert);
	}
}
