/*
 * A booking service for BuchungDispoEkKonditionen whose behaviour comes wholly from
 * BuchungImplementationBasis; its constructors only forward the session factory and booking
 * processor, or rely on the base's default construction.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Interfaces.Basis;
using GlobaleDefinitionen.Interfaces.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
	public class BuchungDispoEkKonditionenImplementation : BuchungImplementationBasis<BuchungDispoEkKonditionen>, IBuchungDispoEkKonditionenService
	{
	    public BuchungDispoEkKonditionenImplementation()
	    {
	    }

        public BuchungDispoEkKonditionenImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter) : base(factory, buchungsverarbeiter)
        {
	    }
	}
}
