namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// Cancels a transfer receipt that was booked through the transfer account.
	/// </summary>
	public class BuchungEmpfangStornoMitTransferkonto : BuchungTransfereingangStorno
	{
	}
}
