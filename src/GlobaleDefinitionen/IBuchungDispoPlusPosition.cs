namespace GlobaleDefinitionen
{
	/// <summary>
	/// The quantity of an order increase for one branch and size.
	/// </summary>
	public interface IBuchungDispoPlusPosition
	{
		decimal Kurs { get; }

		string FsName { get; }

		int? FsAnzahl { get; }

		string FsBez { get; }

		int? KeyFiliLieferung { get; }
	}
}
