namespace GlobaleDefinitionen
{
	/// <summary>
	/// One condition of a filter: Tabellenfeld (a column or an SQL expression), Operator and Wert.
	/// Filtertyp tells how it joins the conditions before it.
	/// </summary>
	public class Filterkriterium
	{
		public Filtertyp Filtertyp { get; set; }

		public string Operator { get; set; }

		public string Tabellenfeld { get; set; }

		public object Wert { get; set; }
	}
}
