namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// Cancels a transfer receipt that was booked without the transfer account.
	/// </summary>
	public class BuchungEmpfangStornoOhneTransferkonto : BuchungTransfereingangStorno
	{
	}
}
