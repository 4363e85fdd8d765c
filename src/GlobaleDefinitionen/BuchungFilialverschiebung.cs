/*
 * Plain data of a branch transfer booking: the flags NegativerBestandErlaubt and
 * UeberTransferkontoBuchen, plus a position list that stays null until assigned.
 */
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	public class BuchungFilialverschiebung : Buchung, IBuchungFilialverschiebung
	{
		public string PcName { get; set; }

		public bool NegativerBestandErlaubt { get; set; }

		public bool UeberTransferkontoBuchen { get; set; }

		public IList<BuchungFilialverschiebungPosition> Positionen { get; set; }
	}
}
