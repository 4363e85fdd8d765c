namespace GlobaleDefinitionen.Buchungen
{
	/// <summary>
	/// Books a transfer receipt as a return.
	/// </summary>
	public class BuchungEmpfangFuerRetoure : BuchungTransfereingangStorno
	{
	}
}
