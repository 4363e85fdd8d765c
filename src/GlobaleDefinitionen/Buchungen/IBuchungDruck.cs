namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// A booking that only prints: labels and index cards of an article variant.
	/// </summary>
	public interface IBuchungDruck : GlobaleDefinitionen.IBuchung
	{
		int KeyAgru { get; }

		byte KeyAaus { get; }
	}
}
