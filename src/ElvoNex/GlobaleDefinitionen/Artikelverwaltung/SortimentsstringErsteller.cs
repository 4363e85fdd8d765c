using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.GlobaleDefinitionen.Artikelverwaltung
{
	/// <summary>
	/// Writes the positions as "PosRef:Menge" in their order, joined by ";", e.g. "1:2;3:1.5":
	/// the size position as a whole number, the quantity with a decimal point and without
	/// trailing zeros. No positions give an empty string; a null position throws.
	/// </summary>
	public class SortimentsstringErsteller : ISortimentsstringErsteller
	{
		private const string _Trenner = ";";
		private const char _PosRefTrenner = ':';

		public string Erstelle(IList<IBuchungsPosition> positionen)
		{
			if (positionen == null)
			{
				return string.Empty;
			}

			return string.Join(_Trenner, positionen.Select(_ErstelleEintragFuer));
		}

		private static string _ErstelleEintragFuer(IBuchungsPosition position)
		{
			if (position == null)
			{
				throw new ArgumentException("A booking position is null.", "positionen");
			}

			return position.PosRef.ToString(CultureInfo.InvariantCulture) + _PosRefTrenner
			       + position.Menge.ToString("0.############################", CultureInfo.InvariantCulture);
		}
	}
}
