namespace GlobaleDefinitionen
{
	/// <summary>
	/// A position of the quantity correction for return stock.
	/// </summary>
	public class BuchungMengenKorrekturFuerLagerRetourePosition
	{
		public int Menge { get; set; }
	}
}
