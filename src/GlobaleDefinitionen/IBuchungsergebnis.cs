/*
 * Gives a booking result a settable error object, Buchungsfehler.
 */
namespace GlobaleDefinitionen
{
	public interface IBuchungsergebnis
	{
		FehlerObjekt Buchungsfehler { get; set; }
	}
}
