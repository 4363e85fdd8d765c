using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// An order number found by the order-number search.
	/// </summary>
	public class Auftragsnummer
	{
		public string EigeneAuftragsnummer { get; set; }

		public string FremdAuftragsnummer { get; set; }

		public int Bestellnummer { get; set; }

		public string Lieferantenbezeichnung { get; set; }

		public int KeyLief { get; set; }

		public byte Mandant { get; set; }
	}
}

