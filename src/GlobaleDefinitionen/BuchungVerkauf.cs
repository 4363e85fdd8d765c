/*
 * Plain data of a sale booking with the same properties as BuchungRuecknahme. It also implements
 * IUmsatzBuchung, so both types reach code typed on that interface. KeyKund alone is nullable.
 */
using System;

namespace GlobaleDefinitionen
{
	public class BuchungVerkauf : Buchung, IBuchungVerkauf, IUmsatzBuchung
	{
		public int Id { get; set; }

		public short Editor { get; set; }

		public byte KeyAaus { get; set; }

		public int KeyAgru { get; set; }

		public int KeyFili { get; set; }

		public byte PosRef { get; set; }

		public decimal Menge { get; set; }

		public decimal VkAkt { get; set; }

		public decimal VkIst { get; set; }

		public DateTime BuchDatum { get; set; }

		public int KeyPers { get; set; }

		public int? KeyKund { get; set; }

		public string RedGru { get; set; }

		public string Waehrung { get; set; }

		public string Referenz { get; set; }
	}
}
