using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The prices of an article: one PreisPosition a size and branch.
	/// </summary>
	public class Artikelpreise : IArtikelpreise
	{
		public Artikelpreise()
		{
			Preise = new ObservableCollection<PreisPosition>();
		}

		public ObservableCollection<PreisPosition> Preise { get; set; }

		public bool GroessengangHatSichGeaendert { get; set; }

		/// <summary>
		/// The day before the next future price, or null when there is none.
		/// </summary>
		public DateTime? BisDatum { get; set; }

		/// <summary>
		/// The prices are taken from a promotion: future prices are dropped when they are saved.
		/// </summary>
		public bool PreisAusAktionNehmen { get; set; }

		public IList<RabattKalkulationPosition> RabattListe { get; set; }
	}
}
