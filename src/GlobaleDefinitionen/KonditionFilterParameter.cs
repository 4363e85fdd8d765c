using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// What selects the purchase conditions of a supplier for an order line.
	/// </summary>
	public class KonditionFilterParameter
	{
		public int KeyLief { get; set; }

		public int KeyAgru { get; set; }

		public int BestellNr { get; set; }

		public int Auftragssaison { get; set; }

		public int AktuelleSaison { get; set; }

		public string Warengruppe { get; set; }

		public DateTime? Liefertermin { get; set; }

		public string Bestelleigenschaft { get; set; }

		public bool ZeigeAuftragsrabatt { get; set; }
	}
}

