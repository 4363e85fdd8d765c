using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The stock outflow of an article size a customer returned, booked out of the branch's stock.
	/// </summary>
	public interface IBuchungAbgangFuerKundenretoure : IBuchung
	{
		int KeyAgru { get; }

		byte KeyAaus { get; }

		int KeyFili { get; }

		byte PosRef { get; }

		decimal Menge { get; }

		decimal VkIst { get; }

		decimal EkNetto { get; }

		decimal EkBrutto { get; }

		int KeyPers { get; }

		int? KeyKund { get; }

		int BonNr { get; }
	}
}
