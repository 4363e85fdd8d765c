using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.GlobaleDefinitionen.Artikelverwaltung
{
	/// <summary>
	/// Turns the positions of a booking into the assortment string its procedure takes.
	/// </summary>
	public interface ISortimentsstringErsteller
	{
		string Erstelle(IList<IBuchungsPosition> positionen);
	}
}
