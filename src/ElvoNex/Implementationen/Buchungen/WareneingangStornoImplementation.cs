using ElvoNex.Datenzugriff;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Interfaces.Buchungen;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
	/// <summary>
	/// Diese Klasse ist für das Buchen eines Wareneingangs-Stornos zuständig.
	/// </summary>
	public class WareneingangStornoImplementation : BuchungImplementationBasis<BuchungWareneingangStorno>,
		IWareneingangStornoService
	{
		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="WareneingangStornoImplementation"/> Klasse.
		/// </summary>
		public WareneingangStornoImplementation() : this(new DbSessionFactory(), new WeStornoBuchungsverarbeiter())
		{
		}

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="WareneingangStornoImplementation"/> Klasse.
		/// </summary>
		/// <param name="factory">Die Datenbanksitzungsfabrik.</param>
		/// <param name="buchungsverarbeiter">Der Buchungsverarbeiter für den Wareneingang.</param>
		public WareneingangStornoImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter) : base(factory, buchungsverarbeiter)
		{
		}
	}
}
