using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// An article found by a search: its key, variant and size reference.
	/// </summary>
	public class ArtikelSuche
	{
		public Int32 agru_key_agru { get; set; }

		public Int32 aaus_key_aaus { get; set; }

		public Int32 grps_pos_ref { get; set; }
	}
}
