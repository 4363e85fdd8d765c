namespace GlobaleDefinitionen
{
	/// <summary>
	/// Stock, sales and ordered quantity of one size in one branch.
	/// </summary>
	public class VorgangBestand
	{
		public int KeyFili { get; set; }

		public byte PosRef { get; set; }

		public string Groesse { get; set; }

		public int Menge { get; set; }

		public int Umsatz { get; set; }

		public int Dispo { get; set; }
	}
}
