using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// An order increase: more quantity for an order line; LfdNr -1 when the line does not exist
	/// yet.
	/// </summary>
	public interface IBuchungDispoPlus : IBuchung
	{
		int KeyAgru { get; }

		byte KeyAaus { get; }

		DateTime Liefertermin { get; }

		int Bestellnummer { get; }

		short LfdNr { get; set; }

		string Waehrung { get; }

		string Katalognummer { get; }

		string FsEan { get; }

		int? KeyVert { get; }

		bool DruckeLieferschein { get; }

		IList<IBuchungDispoPlusPosition> Positionen { get; }
	}
}
