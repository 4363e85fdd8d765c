using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// A correction of the sales evaluation data (bkor) of an article execution from a date on.
	/// </summary>
	public interface IBuchungUpdateBkorAuswertungsdaten : IBuchung
	{
		int KeyAgru { get; }

		byte KeyAaus { get; }

		DateTime AbDatum { get; }
	}
}
