using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// One article size of a transfer receipt or of its cancellation, with the delivery note and
	/// the booking correction it comes from.
	/// </summary>
	public class BuchungTransfereingangPosition
	{
		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		public int VonKeyFiliale { get; set; }

		public int AnKeyFiliale { get; set; }

		public string ArtikelLieferscheinnummer { get; set; }

		public byte PosRef { get; set; }

		public int BkorNummer { get; set; }

		public int BkorBeBwNr { get; set; }

		public int Menge { get; set; }

		public int KeyPers { get; set; }

		public DateTime Buchungsdatum { get; set; }
	}
}
