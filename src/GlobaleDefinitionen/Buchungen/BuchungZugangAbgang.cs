/*
 * Plain data of a stock booking: header keys, the Buchart and DjLieferschein bytes, the Bridge
 * flag, an int Buchgrund, and positions typed by the BuchungsPosition class itself.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen.Buchungen
{
	public class BuchungZugangAbgang : GlobaleDefinitionen.Buchung, IBuchungZugangAbgang
	{
		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		public int KeyFili { get; set; }

		public byte Buchart { get; set; }

		public IList<BuchungsPosition> Positionen { get; set; }

		public string Memo { get; set; }

		public DateTime Buchdatum { get; set; }

		public byte DjLieferschein { get; set; }

		public bool Bridge { get; set; }

		public int Buchgrund { get; set; }
	}
}
