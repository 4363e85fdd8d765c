/*
 * Holds one open order quantity of an order line for a single branch and size, with its purchase
 * prices, delivery date and order numbers; it only carries values.
 */
using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// An open order quantity of one order line, branch and size.
	/// </summary>
	public class OffeneArtikelAuftragsPosition
	{
		public Int32 BestNr { get; set; }

		public Int16 LfdNr { get; set; }

		public Int32 KeyFili { get; set; }

		public byte PosRef { get; set; }

		/// <summary>
		/// Decimal, unlike the int quantities of Lsbp and VorgangBestand, so fractional quantities
		/// pass through unchanged.
		/// </summary>
		public Decimal Menge { get; set; }

		public Decimal EkNetto { get; set; }

		public Decimal EkBrutto { get; set; }

		public Decimal EkKosten { get; set; }

		public DateTime Liefertermin { get; set; }

		public string EigeneAuftragsNr { get; set; }

		public string LieferantenAuftragsnummer { get; set; }

		public int KeyVert { get; set; }

		public int KeyAkez { get; set; }
	}
}

