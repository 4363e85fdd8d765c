/*
 * Uses the same position type as BuchungTransfereingang and adds the flags NegativerBestandErlaubt
 * and StornoAlsRetoure and a Buchungsart byte.
 */
using System.Collections.Generic;

namespace GlobaleDefinitionen.Buchungen
{
	public class BuchungTransfereingangStorno : Buchung, IBuchungTransfereingangStorno
	{
		public string PcName { get; set; }

		public bool NegativerBestandErlaubt { get; set; }

		public bool StornoAlsRetoure { get; set; }

		public byte Buchungsart { get; set; }

		public IList<BuchungTransfereingangPosition> Positionen { get; set; }
	}
}
