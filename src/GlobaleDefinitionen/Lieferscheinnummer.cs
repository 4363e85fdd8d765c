using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// A delivery-note number found by the delivery-note search.
	/// </summary>
	public class Lieferscheinnummer
	{
		public string Nummer { get; set; }

		public string Lieferantenbezeichnung { get; set; }

		public int KeyLief { get; set; }

		public int KeyDadk { get; set; }

		public byte Mandant { get; set; }
	}
}

