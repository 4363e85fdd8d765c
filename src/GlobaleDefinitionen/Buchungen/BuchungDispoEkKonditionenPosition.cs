namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// The purchase prices of one branch and size of an order line.
	/// </summary>
	public class BuchungDispoEkKonditionenPosition
	{
		public int KeyFili { get; set; }

		public byte PosRef { get; set; }

		public decimal EkNetto { get; set; }

		public decimal EkBrutto { get; set; }

		public decimal EkLief { get; set; }

		public decimal EkKosten { get; set; }

		public decimal Kurs { get; set; }

		public int? KeyAkez { get; set; }

		public int? KeyWpag { get; set; }
	}
}
