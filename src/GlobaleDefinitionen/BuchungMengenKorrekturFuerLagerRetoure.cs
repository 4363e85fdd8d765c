/*
 * Holds only a position list; unlike the other booking classes, it does not derive from Buchung.
 */
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	public class BuchungMengenKorrekturFuerLagerRetoure : IBuchungMengenKorrekturFuerLagerRetoure
	{
		public IList<BuchungMengenKorrekturFuerLagerRetourePosition> Positionen { get; set; }
	}
}
