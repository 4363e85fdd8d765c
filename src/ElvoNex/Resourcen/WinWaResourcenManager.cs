/*
 * Looks up texts in the embedded Texte resources for one culture chosen at creation;
 * ErstelleResourcenManager is the only way to build one.
 */
using System.Globalization;
using System.Resources;

namespace ElvoNex.Resourcen
{
	/// <summary>
	/// Reads the texts of Texte.resx in the language of the caller.
	/// </summary>
	public class WinWaResourcenManager : IWinWaResourcenManager
	{
		private static readonly ResourceManager _Texte =
			new ResourceManager("ElvoNex.Resourcen.Texte", typeof(WinWaResourcenManager).Assembly);

		private readonly CultureInfo _Sprache;

		private WinWaResourcenManager(CultureInfo sprache)
		{
			_Sprache = sprache;
		}

		public string this[string schluessel]
		{
			get { return _Texte.GetString(schluessel, _Sprache); }
		}

		public static IWinWaResourcenManager ErstelleResourcenManager(string sprache)
		{
			// A null or empty name selects the invariant culture; an unknown name makes
			// CultureInfo throw.
			return new WinWaResourcenManager(string.IsNullOrEmpty(sprache) ? CultureInfo.InvariantCulture : new CultureInfo(sprache));
		}
	}
}
