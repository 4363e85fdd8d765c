using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen.Buchungen
{
	public class BuchungWareneingang : GlobaleDefinitionen.Buchung, IBuchungWareneingang
	{
		public byte KeyAaus { get; set; }

		public int KeyAgru { get; set; }

		public byte Mandant { get; set; }

		public int Editor { get; set; }

		public DateTime EingangsDatum { get; set; }

		public string LieferscheinNr { get; set; }

		public string RechnungsNr { get; set; }

		public DateTime Rechnungsdatum { get; set; }

		public string Beig { get; set; }

		public int Valuta { get; set; }

		public bool DisposSindAbgeglichen { get; set; }

		/// <summary>
		/// The recommended retail prices are refreshed from the orders before booking (the first
		/// booking of a list decides).
		/// </summary>
		public bool UvpAktivieren { get; set; }

		/// <summary>
		/// The received quantity leaves the open orders unreduced: matched lines carry no order.
		/// </summary>
		public bool DisposNichtReduzieren { get; set; }

		public bool RestDisposStornieren { get; set; }

		public bool SaisonFortSchreiben { get; set; }

		public IList<BuchungWareneingangPosition> Positionen { get; set; }

		/// <summary>
		/// The received goods fill customer orders: their labels are printed per customer order.
		/// </summary>
		public bool MitKundenbestellung { get; set; }
	}
}
