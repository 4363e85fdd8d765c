using System;

namespace ElvoNex.GlobaleDefinitionen.Artikelverwaltung
{
	/// <summary>
	/// The lowest and highest size position (abes_pos_ref) of an article's stock.
	/// </summary>
	public class MinMaxIndex
	{
		public byte? MaxIndex { get; set; }

		public byte? MinIndex { get; set; }
	}
}

