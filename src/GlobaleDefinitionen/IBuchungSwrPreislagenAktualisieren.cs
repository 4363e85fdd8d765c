namespace GlobaleDefinitionen
{
	/// <summary>
	/// A correction of the price bands (Preislagen) of an article execution's evaluation data.
	/// </summary>
	public interface IBuchungSwrPreislagenAktualisieren : IBuchung
	{
		int KeyAgru { get; }

		byte KeyAaus { get; }
	}
}
