namespace GlobaleDefinitionen
{
	/// <summary>
	/// The ordering status of an order (bkop_statusbest).
	/// </summary>
	public enum BkopBkopStatusbest : byte
	{
		Offen = 0
	}
}
