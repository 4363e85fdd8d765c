using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The prices of an article: one PreisPosition a size and branch.
	/// </summary>
	public class Artikelpreise
	{
		public Artikelpreise()
		{
			Preise = new ObservableCollection<PreisPosition>();
		}

		public ObservableCollection<PreisPosition> Preise { get; set; }

		public bool GroessengangHatSichGeaendert { get; set; }
	}
}
