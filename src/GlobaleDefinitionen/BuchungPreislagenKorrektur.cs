/*
 * Identifies the article for this correction by KeyAgru and KeyAaus alone.
 */
namespace GlobaleDefinitionen
{
	public class BuchungPreislagenKorrektur : Buchung, IBuchungSwrPreislagenAktualisieren
	{
		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }
	}
}
