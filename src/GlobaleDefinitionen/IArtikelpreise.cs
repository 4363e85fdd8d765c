using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The price positions of an article.
	/// </summary>
	public interface IArtikelpreise
	{
		ObservableCollection<PreisPosition> Preise { get; set; }
	}
}
