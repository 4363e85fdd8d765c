using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// An order decrease: less quantity on order lines of one branch.
	/// </summary>
	public interface IBuchungDispoMinus : IBuchung
	{
		int KeyAgru { get; }

		byte KeyAaus { get; }

		int KeyFili { get; }

		string Memo { get; }

		DateTime Buchungsdatum { get; }

		string FsName { get; }

		byte? FsNummer { get; }

		int? FsAnzahl { get; }

		string FsEan { get; }

		IList<IBuchungDispoMinusPosition> Positionen { get; }
	}
}
