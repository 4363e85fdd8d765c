using System;
using System.Collections.Generic;
using System.Globalization;
using GlobaleDefinitionen;

namespace ElvoNex.GlobaleDefinitionen.Artikelverwaltung.Helper
{
	/// <summary>
	/// Reads "PosRef:Menge" entries joined by ";", e.g. "1:2;3:1.5", into positions in their order:
	/// the quantity with a decimal point. A null or empty string gives no positions; an entry
	/// that is not of that form throws.
	/// </summary>
	public class SortimentsstringZerleger : ISortimentsstringZerleger
	{
		private const char _Trenner = ';';
		private const char _PosRefTrenner = ':';

		public IList<IBuchungsPosition> Zerlege(string sortiment)
		{
			var positionen = new List<IBuchungsPosition>();
			if (string.IsNullOrWhiteSpace(sortiment))
			{
				return positionen;
			}

			foreach (string eintrag in sortiment.Split(new[] { _Trenner }, StringSplitOptions.RemoveEmptyEntries))
			{
				positionen.Add(_ZerlegeEintrag(eintrag.Trim()));
			}
			return positionen;
		}

		private static IBuchungsPosition _ZerlegeEintrag(string eintrag)
		{
			string[] teile = eintrag.Split(_PosRefTrenner);
			if (teile.Length != 2)
			{
				throw new FormatException("The assortment entry '" + eintrag + "' is not of the form PosRef:Menge.");
			}

			return new BuchungsPosition
			{
				PosRef = byte.Parse(teile[0].Trim(), CultureInfo.InvariantCulture),
				Menge = decimal.Parse(teile[1].Trim(), NumberStyles.Number, CultureInfo.InvariantCulture)
			};
		}
	}
}
