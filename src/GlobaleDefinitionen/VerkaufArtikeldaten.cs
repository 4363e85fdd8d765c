using System;
using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The article data the sales capture shows: the article header and its stock per branch and
	/// size (Bestaende); a row read from the database carries one branch size in KeyFili to Dispo.
	/// </summary>
	public class VerkaufArtikeldaten
	{
		public string Identnr { get; set; }

		public string Modell { get; set; }

		public DateTime? LetzterWe { get; set; }

		public string Hersteller { get; set; }

		public string Handelsmarke { get; set; }

		public string Herstellerartnr { get; set; }

		public DateTime? Liefertermin { get; set; }

		public ObservableCollection<VorgangBestand> Bestaende { get; set; }

		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		/// <summary>
		/// The article is kept without stock ("ohne Bestand"), so its sales are not checked.
		/// </summary>
		public bool AttrOhneBestand { get; set; }

		public int KeyFili { get; set; }

		public byte PosRef { get; set; }

		public string Groesse { get; set; }

		public decimal Bestand { get; set; }

		public decimal Umsatz { get; set; }

		public decimal Dispo { get; set; }
	}
}
