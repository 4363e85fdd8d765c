/*
 * Plain data object for one distributable receipt line: auto-properties without
 * CheckPropertyChanged or a key, unlike the mapped table classes, with the quantity held as a
 * whole number and the receiving branch nullable.
 */
using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// A receipt line of the commission warehouse that can be distributed.
	/// </summary>
	public class WabeWePosition
	{
		public byte Mandant { get; set; }

		public int BebwNr { get; set; }

		public int KeyWkop { get; set; }

		public short KeyWpar { get; set; }

		public int KeyWpag { get; set; }

		public DateTime? Eingangsdatum { get; set; }

		public string LieferscheinNr { get; set; }

		public int KeyFiliVon { get; set; }

		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		public byte PosRef { get; set; }

		public string Groesse { get; set; }

		public int Menge { get; set; }

		public int KeyVert { get; set; }

		public int? KeyFiliAn { get; set; }

		public ElementStatus Status { get; set; }
	}
}

