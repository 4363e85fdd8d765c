using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen.Buchungen
{
	/// <summary>
	/// Books one booking through its stored procedure.
	/// </summary>
	public interface IBucher
	{
		IBuchungsergebnis Buchungsergebnis { get; }

		void InitialisiereBucher(IDbZugriff dbZugriff);

		void Buche();
	}
}
