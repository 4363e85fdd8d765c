namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// The labels of one size in one branch.
	/// </summary>
	public class BuchungDruckPosition
	{
		public int KeyFili { get; set; }

		public byte PosRef { get; set; }

		public decimal Menge { get; set; }
	}
}
