namespace GlobaleDefinitionen
{
	/// <summary>
	/// The quantity of an order increase for one branch and size.
	/// </summary>
	public interface IBuchungDispoPlusPosition
	{
		int KeyFili { get; }

		byte PosRef { get; }

		decimal Menge { get; }

		decimal EkLief { get; }

		decimal Kurs { get; }

		decimal EkBrutto { get; }

		decimal EkKosten { get; }

		decimal EkNetto { get; }

		decimal VkAktBrutto { get; }

		decimal VkSollBrutto { get; }

		string FsName { get; }

		int? FsAnzahl { get; }

		int? FsMenge { get; }

		string FsBez { get; }

		string FsEan { get; }

		string Referenz { get; }

		int? KeyFiliLieferung { get; }

		int? KeyPrak { get; }

		int? KeyAkez { get; }

		int? Valuta { get; }
	}
}
