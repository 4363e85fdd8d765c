/*
 * Plain data of one sale booking, with receipt coordinates (Kasse, KeyKast, BonNr, BonPos) and
 * premium fields. Unlike BuchungKassenBonPositionen, its amounts, AgruPraemienWert included, are
 * non-nullable, so an unset value reads 0. Only Wetter and KeyKund may be null.
 */
using System;

namespace GlobaleDefinitionen.Buchungen
{
	public class BuchungVerkaufFurnituren : GlobaleDefinitionen.Buchung, IBuchungVerkaufFurnituren
	{
		public int KeyAgru { get; set; }

		public int KeyFili { get; set; }

		public decimal Menge { get; set; }

		public decimal VkAkt { get; set; }

		public decimal VkIst { get; set; }

		public short? Wetter { get; set; }

		public DateTime Buchungsdatum { get; set; }

		public int KeyPers { get; set; }

		public int? KeyKund { get; set; }

		public string Referenz { get; set; }

		public string Reduzierungsgrund { get; set; }

		public int Kasse { get; set; }

		public int KeyKast { get; set; }

		public int BonNr { get; set; }

		public int BonPos { get; set; }

		public decimal AgruPraemienWert { get; set; }

		public string AgruPraemien { get; set; }

		public int PraemienStatus { get; set; }
	}
}
