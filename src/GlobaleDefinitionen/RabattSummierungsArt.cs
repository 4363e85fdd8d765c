namespace GlobaleDefinitionen
{
	/// <summary>
	/// How a discount joins the ones before it: added to them or applied to what they leave.
	/// </summary>
	public enum RabattSummierungsArt
	{
		Addiert = 0,
		Additiv = Addiert,
		Zuschlagen = Addiert,
		Multipliziert = 1,
		Multiplikativ = Multipliziert
	}
}
