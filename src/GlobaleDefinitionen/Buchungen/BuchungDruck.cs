using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen.Buchungen
{
	public class BuchungDruck : GlobaleDefinitionen.Buchung, IBuchungDruck
	{
		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		/// <summary>
		/// The date of the prices on the labels; DateTime.MinValue stands for today.
		/// </summary>
		public DateTime PreisDatum { get; set; }

		public IList<BuchungDruckPosition> Positionen { get; set; }
	}
}
