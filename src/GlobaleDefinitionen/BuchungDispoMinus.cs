/*
 * Describes a negative disposition booking: header values plus positions typed by the
 * IBuchungDispoMinusPosition interface.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Lets DataContractSerializer accept BuchungDispoMinusPosition instances in the
	/// interface-typed Positionen list. Without it, serializing this class fails on an unexpected
	/// type.
	/// </summary>
	[KnownType(typeof(BuchungDispoMinusPosition))]
	public class BuchungDispoMinus : Buchung, IBuchungDispoMinus
	{
		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		public int KeyFili { get; set; }

		public string Memo { get; set; }

		public DateTime Buchungsdatum { get; set; }

		public string FsName { get; set; }

		public byte? FsNummer { get; set; }

		public int? FsAnzahl { get; set; }

		public string FsEan { get; set; }

		public IList<IBuchungDispoMinusPosition> Positionen { get; set; }
	}
}
