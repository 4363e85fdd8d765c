using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// One captured sale or return of an article size in a branch; IstVerkauf false is a return.
	/// </summary>
	public class VerkaufsErfassung
	{
		public int Id { get; set; }

		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		public int KeyFili { get; set; }

		public int? KeyKund { get; set; }

		public int KeyPers { get; set; }

		public byte PosRef { get; set; }

		public DateTime BuchungsDatum { get; set; }

		public bool DruckeEtikett { get; set; }

		public decimal Menge { get; set; }

		public decimal VkAkt { get; set; }

		public decimal VkIst { get; set; }

		public string Redgru { get; set; }

		public bool IstVerkauf { get; set; }

		public VerkaufArtikeldaten VerkaufArtikeldaten { get; set; }
	}
}
