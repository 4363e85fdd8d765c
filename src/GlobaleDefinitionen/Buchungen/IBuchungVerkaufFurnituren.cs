using System;

namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// A sale of accessories (Furnituren) on a till receipt, with weather and bonus data.
	/// </summary>
	public interface IBuchungVerkaufFurnituren : GlobaleDefinitionen.IBuchung
	{
		int KeyAgru { get; }

		int KeyFili { get; }

		decimal Menge { get; }

		decimal VkAkt { get; }

		decimal VkIst { get; }

		short? Wetter { get; }

		DateTime Buchungsdatum { get; }

		int KeyPers { get; }

		int? KeyKund { get; }

		string Referenz { get; }

		string Reduzierungsgrund { get; }

		int Kasse { get; }

		int KeyKast { get; }

		int BonNr { get; }

		int BonPos { get; }

		decimal AgruPraemienWert { get; }

		string AgruPraemien { get; }

		int PraemienStatus { get; }
	}
}
