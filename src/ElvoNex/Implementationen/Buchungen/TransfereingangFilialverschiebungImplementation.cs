/*
 * Books a storno of a received transfer as a BuchungEmpfangStornoOhneTransferkonto. Storniere
 * checks for input, has the shared storno converter build one booking from all positions and books
 * it with BucheOhneTransaktion. No flag is set and no exception is caught in this code.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Interfaces.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class TransfereingangFilialverschiebungImplementation : BuchungImplementationBasis<BuchungEmpfangStornoOhneTransferkonto>, ITransfereingangFilialverschiebungService
    {
        /// <summary>
        /// Requests BuchungEmpfangStornoOhneTransferkonto from the generic WandleFuer. The other
        /// two storno services in this document use this same converter type with a different
        /// booking type.
        /// </summary>
        private readonly IBuchungswandlerFuerEmpfangStorno _Buchungswandler;

        public TransfereingangFilialverschiebungImplementation()
            : this(new BuchungswandlerFuerEmpfangStorno())
        {}

        public TransfereingangFilialverschiebungImplementation(IBuchungswandlerFuerEmpfangStorno buchungswandler)
        {
            _Buchungswandler = buchungswandler;
        }

        /// <summary>
        /// Same as the three-argument constructor, but it creates a default
        /// BuchungswandlerFuerEmpfangStorno.
        /// </summary>
        public TransfereingangFilialverschiebungImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter) 
            : this(factory, buchungsverarbeiter, new BuchungswandlerFuerEmpfangStorno())
        {}

        public TransfereingangFilialverschiebungImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter, IBuchungswandlerFuerEmpfangStorno buchungswandler)
            : base(factory, buchungsverarbeiter)
        {
            _Buchungswandler = buchungswandler;
        }

        /// <summary>
        /// Läuft im Hintergrund im eigenen Thread
        /// Bucht den Transfereingang Stornobuchung
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <param name="positionen"></param>
        /// <returns></returns>
        public FehlerObjekt Storniere(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            // An empty or null list exits early with an error-free FehlerObjekt, so the converter
            // never sees an empty list from here.
            if (positionen == null || !positionen.Any()) { return new FehlerObjekt(); }
            IList<BuchungEmpfangStornoOhneTransferkonto> buchungen = _ErstelleBuchungTransferstornoFuer(serverParameter, positionen, buchungsEinstellungen);
            // Booking errors come back in the FehlerObjekt, while exceptions reach the caller.
            return BucheOhneTransaktion(buchungen);
        }

        private IList<BuchungEmpfangStornoOhneTransferkonto> _ErstelleBuchungTransferstornoFuer(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            // The list always holds one booking built from all positions together.
            return new List<BuchungEmpfangStornoOhneTransferkonto>
            {
                _Buchungswandler.WandleFuer<BuchungEmpfangStornoOhneTransferkonto>(serverParameter, positionen, buchungsEinstellungen)
            };
        }
    }
}
