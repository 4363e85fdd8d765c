using System.Collections.Generic;

namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// The cancellation of a transfer: of its shipping, or of its receipt with or without the
	/// transfer account, or a receipt booked as a return.
	/// </summary>
	public interface IBuchungTransfereingangStorno : IBuchung
	{
		string PcName { get; }

		bool DruckeLieferschein { get; }

		bool NegativerBestandErlaubt { get; }

		bool StornoAlsRetoure { get; }

		/// <summary>
		/// The booking type of the booking correction the cancelled delivery note comes from.
		/// </summary>
		byte Buchungsart { get; set; }

		IList<BuchungTransfereingangPosition> Positionen { get; set; }
	}
}
