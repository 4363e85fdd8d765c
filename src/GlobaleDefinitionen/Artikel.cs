namespace GlobaleDefinitionen
{
	/// <summary>
	/// An article with its base data.
	/// </summary>
	public class Artikel
	{
		public Agru Grunddaten { get; set; }
	}
}
