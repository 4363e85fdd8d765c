namespace GlobaleDefinitionen
{
	/// <summary>
	/// The goods-receipt status of an order (bkop_statuswe); 0 is open.
	/// </summary>
	public enum BkopBkopStatuswe : byte
	{
		Offen = 0
	}
}
