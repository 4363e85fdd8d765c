/*
 * Plain data of a distribution booking between VonKeyFiliale and AnKeyFiliale for one
 * KeyAgru/KeyAaus pair, with Sortiment and a date.
 */
using System;

namespace GlobaleDefinitionen
{
	public class BuchungDispoVerteilung : Buchung, IBuchungDispoVerteilung
	{
		public int VonKeyFiliale { get; set; }

		public int AnKeyFiliale { get; set; }

		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		public string Sortiment { get; set; }

		public DateTime Buchungsdatum { get; set; }
	}
}
