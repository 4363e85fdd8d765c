/*
 * Carries one outgoing booking for a customer return as plain auto-properties on top of Buchung,
 * with no checks. KeyKund is the only nullable key; the other keys read 0 when unset.
 */
using System;

namespace GlobaleDefinitionen
{
	public class BuchungAbgangFuerKundenretoure : Buchung, IBuchungAbgangFuerKundenretoure
	{
		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		public int KeyFili { get; set; }

		public byte PosRef { get; set; }

		public decimal Menge { get; set; }

		public decimal VkIst { get; set; }

		public decimal EkNetto { get; set; }

		public decimal EkBrutto { get; set; }

		public int KeyPers { get; set; }

		public int? KeyKund { get; set; }

		public int BonNr { get; set; }
	}
}
