/*
 * Booking service for BuchungZugangAbgang that adds no logic of its own and leaves all behaviour
 * to BuchungImplementationBasis.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Interfaces.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Ziel: Implementierung für den ZA
    /// </summary>
    public class ZugangAbgangImplementation : BuchungImplementationBasis<BuchungZugangAbgang>, IZugangAbgangService, IBuchungService<BuchungZugangAbgang>
    {
        #region public Methoden

        public ZugangAbgangImplementation()
        {
        }

        /// <summary>
        /// Passes the session factory and the booking processor unchanged to the base class.
        /// </summary>
        public ZugangAbgangImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter)
            : base(factory, buchungsverarbeiter)
        {
        }

        #endregion
    }
}
