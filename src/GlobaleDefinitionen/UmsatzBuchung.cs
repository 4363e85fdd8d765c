namespace GlobaleDefinitionen
{
	/// <summary>
	/// The net quantity of an article size in a branch that the sales capture checks against stock.
	/// </summary>
	public class UmsatzBuchung : IUmsatzBuchung
	{
		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		public byte PosRef { get; set; }

		public int KeyFili { get; set; }

		public decimal Menge { get; set; }
	}
}
