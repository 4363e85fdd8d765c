using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
	[DataContract]
	public class Fehler
	{
		public Fehler(string fehlermeldung)
			: this(fehlermeldung, null, FehlerNummer.Unbekannt)
		{
		}

		public Fehler(string fehlermeldung, string anzeigetext, FehlerNummer nummer)
		{
			Fehlermeldung = fehlermeldung;
			Anzeigetext = anzeigetext;
			Nummer = nummer;
		}

		[DataMember]
		public string Fehlermeldung { get; private set; }

		/// <summary>
		/// The text shown to the user, where it differs from the message.
		/// </summary>
		[DataMember]
		public string Anzeigetext { get; private set; }

		[DataMember]
		public FehlerNummer Nummer { get; private set; }
	}
}
