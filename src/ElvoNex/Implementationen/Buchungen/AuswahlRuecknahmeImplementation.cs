/*
 * Registers the generic booking implementation for BuchungAuswahlRuecknahme bookings as
 * IAuswahlRuecknahmeService, handing the session factory and booking processor to the base class.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Interfaces.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
	public class AuswahlRuecknahmeImplementation : BuchungImplementationBasis<BuchungAuswahlRuecknahme>, IAuswahlRuecknahmeService
	{
		public AuswahlRuecknahmeImplementation()
		{
		}

		public AuswahlRuecknahmeImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter)
			: base(factory, buchungsverarbeiter)
		{
		}
	}
}
