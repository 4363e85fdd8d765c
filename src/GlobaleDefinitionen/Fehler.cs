using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// One message of a FehlerObjekt.
	/// </summary>
	[DataContract]
	public class Fehler
	{
		public Fehler(string fehlermeldung)
		{
			Fehlermeldung = fehlermeldung;
		}

		[DataMember]
		public string Fehlermeldung { get; private set; }
	}
}
