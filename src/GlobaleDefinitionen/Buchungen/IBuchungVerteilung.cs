using System.Collections.Generic;

namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// A distribution of received goods to branches: the open receipt positions that the positions
	/// select are split over the branches, stored as goods movements under the PC name and booked
	/// directly and over the transfer account.
	/// </summary>
	public interface IBuchungVerteilung : GlobaleDefinitionen.IBuchung
	{
		string PcName { get; }

		bool DruckeLieferschein { get; }

		bool DruckeEtikett { get; }

		bool NegativerBestandErlaubt { get; }

		IList<IBuchungVerteilungPosition> Positionen { get; }
	}
}
