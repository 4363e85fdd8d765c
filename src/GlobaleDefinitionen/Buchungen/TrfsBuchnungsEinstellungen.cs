using System;

namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// How delivery-note positions of a transfer are booked: the quantity to book (0 = all that is
	/// open), the booking date (MinValue = now), what is printed, and how differences of an open
	/// shipment are cancelled (1 = as stock, 2 = as return).
	/// </summary>
	public class TrfsBuchnungsEinstellungen
	{
		public int Menge { get; set; }

		public DateTime Buchungsdatum { get; set; }

		public DruckVorgabe DruckVorgabe { get; set; }

		public int DifferenzenEinstellung { get; set; }
	}
}
