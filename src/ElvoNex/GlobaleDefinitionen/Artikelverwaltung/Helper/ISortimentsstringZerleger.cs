using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.GlobaleDefinitionen.Artikelverwaltung.Helper
{
	/// <summary>
	/// Reads the positions back from an assortment string that SortimentsstringErsteller wrote.
	/// </summary>
	public interface ISortimentsstringZerleger
	{
		IList<IBuchungsPosition> Zerlege(string sortiment);
	}
}
