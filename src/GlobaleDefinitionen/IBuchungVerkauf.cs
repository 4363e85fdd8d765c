using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// A sale of an article size in a branch.
	/// </summary>
	public interface IBuchungVerkauf : IBuchung
	{
		byte KeyAaus { get; }

		int KeyAgru { get; }

		int KeyFili { get; }

		byte PosRef { get; }

		decimal Menge { get; }

		decimal VkAkt { get; }

		decimal VkIst { get; }

		DateTime BuchDatum { get; }

		int KeyPers { get; }

		int? KeyKund { get; }

		string RedGru { get; }

		string Waehrung { get; }

		string Referenz { get; }
	}
}
