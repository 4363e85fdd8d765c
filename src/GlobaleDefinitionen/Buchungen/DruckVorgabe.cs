namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// What a transfer booking prints.
	/// </summary>
	public class DruckVorgabe
	{
		public bool Lieferschein { get; set; }
	}
}
