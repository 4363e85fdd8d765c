namespace GlobaleDefinitionen
{
	/// <summary>
	/// The kind of a message; a message with KeinFehler informs and is no error.
	/// </summary>
	public enum FehlerNummer
	{
		Unbekannt,
		KeinFehler,
		fnBuchungWurdeAbgelehnt
	}
}
