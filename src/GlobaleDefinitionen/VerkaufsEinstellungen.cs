namespace GlobaleDefinitionen
{
	/// <summary>
	/// The user's settings of the sales capture, kept as JSON in a macro entry.
	/// </summary>
	public class VerkaufsEinstellungen
	{
	}
}
