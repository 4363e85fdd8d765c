namespace GlobaleDefinitionen
{
	/// <summary>
	/// A free discount of an article as the price calculation shows it.
	/// </summary>
	public class RabattKalkulationPosition
	{
		public decimal Wert { get; set; }

		public bool Aktiv { get; set; }

		public string Text { get; set; }

		public RabattSummierungsArt SummierungsArt { get; set; }
	}
}
