using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// A distribution of ordered stock from one branch to another, given as an assortment string.
	/// </summary>
	public interface IBuchungDispoVerteilung : IBuchung
	{
		int VonKeyFiliale { get; }

		int AnKeyFiliale { get; }

		int KeyAgru { get; }

		byte KeyAaus { get; }

		string Sortiment { get; }

		DateTime Buchungsdatum { get; }

		bool DruckeLieferschein { get; }
	}
}
