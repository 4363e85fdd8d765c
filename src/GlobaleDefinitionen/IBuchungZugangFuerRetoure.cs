using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The receipt of returns (RetourenKeys) the supplier has answered: credit note, answer, the branch whose stock takes them back.
	/// </summary>
	public interface IBuchungZugangFuerRetoure : IBuchung
	{
		DateTime BuchDatum { get; }

		bool Gutschrift { get; }

		string Lieferantenantwort { get; }

		int KeyFiliBestand { get; }

		bool BestandGebucht { get; }

		bool Kundeinformiert { get; }

		IList<int> RetourenKeys { get; }
	}
}
