/*
 * Holds PcName, the NegativerBestandErlaubt flag and interface-typed positions; Positionen stays
 * null until assigned.
 */
using System.Collections.Generic;

namespace GlobaleDefinitionen.Buchungen
{
	public class BuchungVerteilung : GlobaleDefinitionen.Buchung, IBuchungVerteilung
	{
		public string PcName { get; set; }

		public bool NegativerBestandErlaubt { get; set; }

		public IList<IBuchungVerteilungPosition> Positionen { get; set; }
	}
}
