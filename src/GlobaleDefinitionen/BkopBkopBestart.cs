namespace GlobaleDefinitionen
{
	/// <summary>
	/// The kind of an order; a new order is a classic one.
	/// </summary>
	public enum BkopBkopBestart : byte
	{
		Klassisch = 0
	}
}
