using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The key of one ordered quantity (bpag) whose distribution key is changed.
	/// </summary>
	public class BpagParameter
	{
		public int KeyFili { get; set; }

		public short LfdNr { get; set; }

		public byte KeyAaus { get; set; }

		public int KeyAgru { get; set; }

		public int BestNr { get; set; }
	}
}

