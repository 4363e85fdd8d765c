using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// A stock addition or removal of one article variant in one branch.
	/// </summary>
	public interface IBuchungZugangAbgang : GlobaleDefinitionen.IBuchung
	{
		int KeyAgru { get; }

		byte KeyAaus { get; }

		int KeyFili { get; }

		byte Buchart { get; }

		IList<BuchungsPosition> Positionen { get; }

		string Memo { get; }

		DateTime Buchdatum { get; }

		byte DjLieferschein { get; }

		bool Bridge { get; }

		int Buchgrund { get; }
	}
}
