namespace GlobaleDefinitionen
{
	/// <summary>
	/// State of a record for saving: Neu is inserted, Geaendert is updated, a record read from
	/// the database is unchanged and is not written. The files name the same state in several
	/// ways; those names share one value.
	/// </summary>
	public enum ElementStatus
	{
		Neu = 0,
		NeuAngelegt = Neu,
		Unveraendert = 1,
		Fest = Unveraendert,
		Gespeichert = Unveraendert,
		Geladen = Unveraendert,
		Original = Unveraendert,
		Vorhanden = Unveraendert,
		Normal = Unveraendert,
		Bestehend = Unveraendert,
		Geaendert = 2,
		UnveraendertAktualisieren = 3
	}
}
