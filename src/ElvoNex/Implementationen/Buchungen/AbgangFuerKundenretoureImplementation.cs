using GlobaleDefinitionen;
using GlobaleDefinitionen.Interfaces.Buchungen;
using ElvoNex.Implementationen.Buchungen;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Buchungsimplementation des Geschaeftsfalls: AbgangFuerKundenretoure
    /// </summary>
    public class AbgangFuerKundenretoureImplementation : BuchungImplementationBasis<BuchungAbgangFuerKundenretoure>, IAbgangFuerKundenretoureService
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AbgangFuerKundenretoureImplementation"/> class.
        /// </summary>
        public AbgangFuerKundenretoureImplementation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbgangFuerKundenretoureImplementation"/> class.
        /// </summary>
        /// <param name="factory">Session factory.</param>
        /// <param name="buchungsverarbeiter">Buchungsverarbeiter</param>
        public AbgangFuerKundenretoureImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter) : base(factory, buchungsverarbeiter)
        {
        }
        #endregion

    }
}
