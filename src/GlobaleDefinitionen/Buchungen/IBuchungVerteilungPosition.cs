namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// One goods-receipt position line to distribute: receipt head, article and size-group line.
	/// </summary>
	public interface IBuchungVerteilungPosition
	{
		int KeyWkop { get; }

		int KeyWpar { get; }

		int KeyWpag { get; }
	}
}
