namespace GlobaleDefinitionen
{
	/// <summary>
	/// A booking that changes stock and sales of an article size in a branch.
	/// </summary>
	public interface IUmsatzBuchung
	{
		int KeyAgru { get; }

		byte KeyAaus { get; }

		byte PosRef { get; }

		int KeyFili { get; }

		decimal Menge { get; }
	}
}
