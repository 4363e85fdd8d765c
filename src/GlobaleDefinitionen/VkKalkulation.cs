namespace GlobaleDefinitionen
{
	/// <summary>
	/// A sales markup up to a purchase price (BisEk), from the article's rules or the supplier,
	/// product group or client.
	/// </summary>
	public class VkKalkulation
	{
		public decimal BisEk { get; set; }

		public decimal Kalkulation { get; set; }

		public decimal? Multiplikator { get; set; }

		public int Lieferant { get; set; }

		public string Warengruppe { get; set; }

		public decimal? Zugabe { get; set; }
	}
}
