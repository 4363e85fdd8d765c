/*
 * Plain data: a PcName string and a list of BuchungTransfereingangPosition, both null until set.
 */
using System.Collections.Generic;

namespace GlobaleDefinitionen.Buchungen
{
	public class BuchungTransfereingang : Buchung, IBuchungTransfereingang
	{
		public string PcName { get; set; }

		public IList<BuchungTransfereingangPosition> Positionen { get; set; }
	}
}
