/*
 * Reversal of a goods receipt: header keys, BkorReferenz, KeyPers and interface-typed positions.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// Tells DataContractSerializer that BuchungsPosition may appear in the IBuchungsPosition list.
	/// Any other implementation of that interface needs its own KnownType entry.
	/// </summary>
	[KnownType(typeof(BuchungsPosition))]
	public class BuchungWareneingangStorno : GlobaleDefinitionen.Buchung, IBuchungWareneingangStorno
	{
		public byte Mandant { get; set; }

		public int Editor { get; set; }

		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		public int KeyFili { get; set; }

		public IList<IBuchungsPosition> Positionen { get; set; }

		public string BkorReferenz { get; set; }

		public int KeyPers { get; set; }
	}
}
