using System.Collections.Generic;

namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// The cancellation of a goods receipt of one article variant in one branch.
	/// </summary>
	public interface IBuchungWareneingangStorno : GlobaleDefinitionen.IBuchung
	{
		byte Mandant { get; }

		int Editor { get; }

		int KeyAgru { get; }

		byte KeyAaus { get; }

		int KeyFili { get; }

		IList<IBuchungsPosition> Positionen { get; }

		bool DruckeLieferschein { get; }

		string BkorReferenz { get; }

		int KeyPers { get; }
	}
}
