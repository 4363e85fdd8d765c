using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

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

		/// <summary>
		/// The price that applies to a branch and size: a position holds the prices up to its size
		/// reference, so the one with the smallest reference at or above posRef is taken, the
		/// branch's own before branch 0; null when none covers the size.
		/// </summary>
		public PreisPosition ErmittleArtikelpreisFuer(int keyFili, byte posRef)
		{
			return Preise
				.Where(x => x.Vk.arvk_pos_ref >= posRef && (x.Vk.arvk_key_fili == keyFili || x.Vk.arvk_key_fili == 0))
				.OrderBy(x => x.Vk.arvk_key_fili == keyFili ? 0 : 1)
				.ThenBy(x => x.Vk.arvk_pos_ref)
				.FirstOrDefault();
		}
	}
}
