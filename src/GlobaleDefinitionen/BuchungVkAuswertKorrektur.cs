/*
 * Names the article by KeyAgru and KeyAaus, plus a starting date AbDatum, which reads
 * DateTime.MinValue if never set.
 */
using System;

namespace GlobaleDefinitionen
{
	public class BuchungVkAuswertKorrektur : Buchung, IBuchungUpdateBkorAuswertungsdaten
	{
		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		public DateTime AbDatum { get; set; }
	}
}
