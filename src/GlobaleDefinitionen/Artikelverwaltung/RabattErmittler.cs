namespace GlobaleDefinitionen.Artikelverwaltung
{
	/// <summary>
	/// The discount in percent that leads from the gross purchase price to the net price less the
	/// costs; 0 without a gross price.
	/// </summary>
	public class RabattErmittler : IRabattErmittler
	{
		public decimal BerechneRabatt(decimal brutto, decimal netto, decimal kosten)
		{
			return brutto == 0 ? 0 : (brutto - (netto - kosten)) / brutto * 100;
		}
	}
}
