namespace GlobaleDefinitionen
{
	/// <summary>
	/// How a filter condition joins the conditions before it.
	/// </summary>
	public enum Filtertyp
	{
		Und,
		Oder
	}
}
