/*
 * Header of a positive disposition booking; its per-branch rows sit in Positionen, typed by
 * interface.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Registers BuchungDispoPlusPosition with DataContractSerializer, so it can appear in the
	/// interface-typed Positionen list.
	/// </summary>
	[KnownType(typeof(BuchungDispoPlusPosition))]
	public class BuchungDispoPlus : Buchung, IBuchungDispoPlus
	{
		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		public DateTime Liefertermin { get; set; }

		public int Bestellnummer { get; set; }

		public short LfdNr { get; set; }

		public string Waehrung { get; set; }

		public string Katalognummer { get; set; }

		public string FsEan { get; set; }

		public int? KeyVert { get; set; }

		public IList<IBuchungDispoPlusPosition> Positionen { get; set; }
	}
}
