using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The take-back of an article size a customer had on selection (Auswahl), booked on a till receipt.
	/// </summary>
	public interface IBuchungAuswahlRuecknahme : IBuchung
	{
		int BonNr { get; }

		int KeyAgru { get; }

		byte KeyAaus { get; }

		int KeyFili { get; }

		byte PosRef { get; }

		decimal Menge { get; }

		decimal VkAkt { get; }

		decimal VkIst { get; }

		short? Wetter { get; }

		DateTime VkDatum { get; }

		int KeyPers { get; }

		int? KeyKund { get; }

		DateTime EditDat { get; }

		string Waehrung { get; }

		string Referenz { get; }

		int AwalKeyFili { get; }

		int AwalKasse { get; }

		int AwalKeyKast { get; }

		int AwalBonNr { get; }

		int AwalBonPos { get; }

		bool IstStorniert { get; }

		int Kasse { get; }

		int KeyKast { get; }

		int BonPos { get; }

		int? KeyBlgk { get; }

		string BelegNummer { get; }
	}
}
