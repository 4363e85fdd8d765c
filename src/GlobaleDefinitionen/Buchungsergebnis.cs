namespace GlobaleDefinitionen
{
	/// <summary>
	/// What a booking's procedure gives back: its errors, never null, and the booking itself.
	/// </summary>
	public class Buchungsergebnis : IBuchungsergebnis
	{
		public Buchungsergebnis()
		{
			Buchungsfehler = new FehlerObjekt();
		}

		public FehlerObjekt Buchungsfehler { get; set; }

		public IBuchung Buchung { get; set; }
	}
}
