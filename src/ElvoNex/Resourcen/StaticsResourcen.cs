namespace ElvoNex.Resourcen
{
	/// <summary>
	/// The texts of Texte.resx in the default language.
	/// </summary>
	public static class StaticsResourcen
	{
		public static readonly IWinWaResourcenManager Resourcen = WinWaResourcenManager.ErstelleResourcenManager(null);
	}
}
