using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// A return of a sold article size to a branch (till return without receipt).
	/// </summary>
	public interface IBuchungRuecknahme : IBuchung
	{
		int KeyAgru { get; }

		byte KeyAaus { get; }

		int KeyFili { get; }

		byte PosRef { get; }

		decimal Menge { get; }

		decimal VkAkt { get; }

		decimal VkIst { get; }

		DateTime BuchDatum { get; }

		int KeyPers { get; }

		int? KeyKund { get; }

		string Waehrung { get; }

		string Referenz { get; }

		string RedGru { get; }
	}
}
