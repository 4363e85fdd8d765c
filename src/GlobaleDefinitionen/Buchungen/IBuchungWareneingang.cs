using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// A goods receipt of one article variant: the header of the receipt and its positions per branch and size.
	/// </summary>
	public interface IBuchungWareneingang : GlobaleDefinitionen.IBuchung
	{
		byte KeyAaus { get; }

		int KeyAgru { get; }

		byte Mandant { get; }

		int Editor { get; }

		DateTime EingangsDatum { get; }

		string LieferscheinNr { get; }

		string RechnungsNr { get; }

		DateTime Rechnungsdatum { get; }

		bool DruckeLieferschein { get; }

		string Beig { get; }

		int Valuta { get; }

		bool DisposSindAbgeglichen { get; }

		IList<BuchungWareneingangPosition> Positionen { get; }
	}
}
