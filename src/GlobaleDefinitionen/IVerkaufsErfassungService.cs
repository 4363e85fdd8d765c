using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The sales capture: the user's settings, the article data of a branch and the booking of
	/// captured sales and returns (SpeichereListe).
	/// </summary>
	[ServiceContract]
	public interface IVerkaufsErfassungService : IBasisService<VerkaufsErfassung>
	{
		[OperationContract]
		VerkaufsEinstellungen HoleEinstellungen(ServerParameter parameter);

		[OperationContract]
		void SpeichereEinstellungen(ServerParameter parameter, VerkaufsEinstellungen einstellungen);

		[OperationContract]
		VerkaufArtikeldaten HoleArtikeldaten(ServerParameter parameter, int keyFili, int keyAgru, byte keyAaus);
	}
}
