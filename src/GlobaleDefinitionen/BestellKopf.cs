namespace GlobaleDefinitionen
{
	/// <summary>
	/// An order header with its supplier, the supplier's address and association.
	/// </summary>
	public class BestellKopf
	{
		public Bkop Bkop { get; set; }

		public Lief Lief { get; set; }

		public Adre Adre { get; set; }

		public Vere Vere { get; set; }

		public bool LieferantIstVereinigung { get; set; }
	}
}

