namespace GlobaleDefinitionen
{
	/// <summary>
	/// The quantity a booking books for one size of the article variant.
	/// </summary>
	public interface IBuchungsPosition
	{
		byte PosRef { get; }

		decimal Menge { get; }
	}
}
