using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// The purchase-price conditions of one order line, per branch position.
	/// </summary>
	public interface IBuchungDispoEkKonditionen : GlobaleDefinitionen.IBuchung
	{
		int BestNr { get; }

		int KeyAgru { get; }

		byte KeyAaus { get; }

		short LfdNr { get; }

		string Waehrung { get; }

		IList<BuchungDispoEkKonditionenPosition> Positionen { get; }
	}
}
