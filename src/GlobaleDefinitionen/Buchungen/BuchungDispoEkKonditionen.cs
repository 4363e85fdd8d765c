/*
 * Groups condition positions under BestNr, LfdNr, KeyAgru and KeyAaus, the values that make up the
 * Bpar identity apart from the mandant, together with Waehrung.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen.Buchungen
{
	public class BuchungDispoEkKonditionen : GlobaleDefinitionen.Buchung, IBuchungDispoEkKonditionen
	{
		public int BestNr { get; set; }

		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		public short LfdNr { get; set; }

		public string Waehrung { get; set; }

		public IList<BuchungDispoEkKonditionenPosition> Positionen { get; set; }
	}
}
