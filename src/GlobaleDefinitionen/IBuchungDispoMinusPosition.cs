namespace GlobaleDefinitionen
{
	/// <summary>
	/// The quantity taken off one order line for one size.
	/// </summary>
	public interface IBuchungDispoMinusPosition
	{
		byte PosRef { get; }

		decimal Menge { get; }

		int Bestellnummer { get; }

		short LaufendeNummer { get; }

		string Referenz { get; }
	}
}
