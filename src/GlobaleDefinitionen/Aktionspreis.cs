using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// A current promotional price of an article size: promotion header (pmak) and position (pmap).
	/// </summary>
	public class Aktionspreis
	{
		public int pmak_nummer { get; set; }

		public string pmak_bez { get; set; }

		public DateTime pmak_von { get; set; }

		public DateTime pmak_bis { get; set; }

		public string pmak_filialen { get; set; }

		public string grps_groesse { get; set; }

		public decimal pmap_vk_neu { get; set; }
	}
}
