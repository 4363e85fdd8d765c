using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// A transfer receipt: article sizes sent from one branch are received by another.
	/// </summary>
	public interface IBuchungTransfereingang : IBuchung
	{
		string PcName { get; }

		bool DruckeLieferschein { get; }

		IList<BuchungTransfereingangPosition> Positionen { get; }
	}
}
