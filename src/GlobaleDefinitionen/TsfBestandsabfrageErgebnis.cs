namespace GlobaleDefinitionen
{
	/// <summary>
	/// The answer of the stock check of a single transfer: whether the stock stays at zero or
	/// above, and for receipts the booking number of the transfer-stock row.
	/// </summary>
	public class TsfBestandsabfrageErgebnis
	{
		public bool IstBestandGroesserGleichNull { get; set; }

		public int BkorNr { get; set; }
	}
}
