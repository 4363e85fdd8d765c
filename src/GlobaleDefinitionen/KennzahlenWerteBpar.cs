using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Figures of the order lines of an article: next delivery date and next distribution.
	/// </summary>
	public class KennzahlenWerteBpar
	{
		public DateTime? NaechsterLiefertermin { get; set; }

		public string NaechsteVerteilung { get; set; }
	}
}

