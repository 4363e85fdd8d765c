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
		FilterKleiner,
		ZeitraumAb,
		Abfrage,
		Datenbank,
		Data,
		// Second names the purchase conditions use; OrEquals joins by OR like Oder.
		Equals = Equal,
		OrEquals = Oder,
		// The alternatives of one group, e.g. the supplier's or the EDI order number.
		GruppierungStart = Oder
	}
}
