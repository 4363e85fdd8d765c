using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The discount calculation of a supplier: its conditions and extra discounts.
	/// </summary>
	public class ErweiterteRabattParameter
	{
		public int KeyLief { get; set; }

		public List<Akek> AkekListe { get; set; }

		public ErweiterteZusatzrabatte Zusatzrabatte { get; set; }
	}
}

