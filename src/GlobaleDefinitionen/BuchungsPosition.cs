/*
 * The smallest position type: a PosRef byte and a decimal quantity, used by several booking
 * classes.
 */
namespace GlobaleDefinitionen
{
	public class BuchungsPosition : IBuchungsPosition
	{
		public byte PosRef { get; set; }

		public decimal Menge { get; set; }
	}
}
