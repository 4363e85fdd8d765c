using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// An article size to be transferred between two branches.
	/// </summary>
	public class TsfArtikel
	{
		public bool IstVersand { get; set; }

		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		public int KeyFiliVon { get; set; }

		public int KeyFiliAn { get; set; }

		public byte PosRef { get; set; }

		public int Menge { get; set; }

		public DateTime BuchungsDatum { get; set; }

		public int BkorNummer { get; set; }
	}
}

