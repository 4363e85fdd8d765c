/*
 * Plain data of an incoming booking for returns: the date, the flags Gutschrift, BestandGebucht
 * and Kundeinformiert, and RetourenKeys, an int list that is null until assigned.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	public class BuchungZugangFuerRetoure : Buchung, IBuchungZugangFuerRetoure
	{
		public DateTime BuchDatum { get; set; }

		public bool Gutschrift { get; set; }

		public string Lieferantenantwort { get; set; }

		public int KeyFiliBestand { get; set; }

		public bool BestandGebucht { get; set; }

		public bool Kundeinformiert { get; set; }

		public IList<int> RetourenKeys { get; set; }
	}
}
