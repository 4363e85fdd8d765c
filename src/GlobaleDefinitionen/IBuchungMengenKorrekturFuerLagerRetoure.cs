using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The quantity correction for return stock: its positions are booked in one call.
	/// </summary>
	public interface IBuchungMengenKorrekturFuerLagerRetoure
	{
		IList<BuchungMengenKorrekturFuerLagerRetourePosition> Positionen { get; }
	}
}
