/*
 * Return booking service whose behaviour comes entirely from BuchungImplementationBasis, typed to
 * BuchungRuecknahme.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Interfaces;
using GlobaleDefinitionen.Interfaces.Buchungen;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.Buchungen
{
   public class RuecknahmeImplementation : BuchungImplementationBasis<BuchungRuecknahme>, IRuecknahmeService
   {
      public RuecknahmeImplementation() : base(){}

      /// <summary>
      /// Passes the session factory and booking processor straight to the base class.
      /// </summary>
      public RuecknahmeImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter)
         : base(factory, buchungsverarbeiter){}
   }
}
