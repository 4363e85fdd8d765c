using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// A move of article sizes from one branch to another, directly or through the transfer
	/// account.
	/// </summary>
	public interface IBuchungFilialverschiebung : IBuchung
	{
		string PcName { get; }

		bool DruckeLieferschein { get; }

		bool NegativerBestandErlaubt { get; }

		bool UeberTransferkontoBuchen { get; }

		IList<BuchungFilialverschiebungPosition> Positionen { get; }
	}
}
