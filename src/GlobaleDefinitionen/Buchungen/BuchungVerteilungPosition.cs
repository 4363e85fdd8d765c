/*
 * Each position is just three int keys: KeyWkop, KeyWpar and KeyWpag.
 */
namespace GlobaleDefinitionen.Buchungen
{
	public class BuchungVerteilungPosition : IBuchungVerteilungPosition
	{
		public int KeyWkop { get; set; }

		public int KeyWpar { get; set; }

		public int KeyWpag { get; set; }
	}
}
