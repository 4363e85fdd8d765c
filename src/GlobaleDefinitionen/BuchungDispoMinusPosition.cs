/*
 * One position of a negative disposition booking: PosRef, quantity, order number, running number
 * and reference, with no behaviour.
 */
namespace GlobaleDefinitionen
{
	public class BuchungDispoMinusPosition : IBuchungDispoMinusPosition
	{
		public byte PosRef { get; set; }

		public decimal Menge { get; set; }

		public int Bestellnummer { get; set; }

		public short LaufendeNummer { get; set; }

		public string Referenz { get; set; }
	}
}
