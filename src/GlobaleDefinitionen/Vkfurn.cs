namespace GlobaleDefinitionen
{
	/// <summary>
	/// What a sale sells: an article or a voucher.
	/// </summary>
	public enum Vkfurn
	{
		Artikel = 0,
		Gutschein = 1
	}
}
