namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// The quantity and prices a goods receipt books for one branch and size.
	/// </summary>
	public interface IBuchungWareneingangPosition
	{
		int KeyFili { get; }

		byte PosRef { get; }

		decimal Menge { get; }

		decimal EkNetto { get; }

		decimal EkBrutto { get; }

		decimal VkAkt { get; }

		decimal VkSoll { get; }

		decimal EkKosten { get; }

		int BestNr { get; }

		int KeyFiliBst { get; }

		short LfdNr { get; }

		int KeyDadk { get; }

		int KeyDadp { get; }

		int? KeyVert { get; }

		int KeyAkez { get; }
	}
}
