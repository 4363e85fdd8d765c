namespace GlobaleDefinitionen
{
	/// <summary>
	/// How a criterion joins the one before it: Oder with OR, every other name with AND.
	/// </summary>
	public enum Filtertyp
	{
		Und,
		And,
		Oder,
		Wert,
		Where,
		AndVerknuepfung,
		UndVerknuepfung,
		Int,
		Equal,
		Datenbank,
		Data
	}
}
