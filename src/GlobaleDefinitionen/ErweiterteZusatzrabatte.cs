using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The extra order and article discounts of a discount calculation.
	/// </summary>
	public class ErweiterteZusatzrabatte
	{
		public decimal Auftragsrabatt { get; set; }

		public decimal Artikelrabatt { get; set; }

		public RabattSummierungsArt SummierungsArtAuftrag { get; set; }

		public RabattSummierungsArt SummierungsArtArtikel { get; set; }

		public bool AuftragsrabattAmAnfang { get; set; }

		public bool ArtikelrabattAmAnfang { get; set; }

		public bool AufrufeVonAnb { get; set; }
	}
}

