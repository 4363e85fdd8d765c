/*
 * Reverses transfer shipments. StorniereVersandAlsBestand and StorniereVersandAlsRetoure both have
 * the injected BuchungswandlerFuerVersandStorno turn all positions into one
 * BuchungTransfereingangStorno and book it with BucheOhneTransaktion. The return path also sets
 * StornoAlsRetoure before booking. StorniereOffnenVersand sets the quantity in the settings to
 * zero and picks one of the two paths from DifferenzenEinstellung.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Interfaces.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Implementiert das Interface <see cref="ITransfereingangStornoService"/> für StorniereVersandAlsBestand
    /// </summary>
    public class TransfereingangStornoImplementation : BuchungImplementationBasis<BuchungTransfereingangStorno>, ITransfereingangStornoService, IBuchungService<BuchungTransfereingangStorno>
    {
        /// <summary>
        /// Shared by both storno paths; whether a reversal is booked as stock or as a return is
        /// decided after conversion, not by the converter.
        /// </summary>
        private readonly IBuchungswandlerFuerVersandStorno _Buchungswandler;

        /// <summary>
        /// Uses the base class's parameterless constructor, so no session factory or booking
        /// processor is passed from here.
        /// </summary>
        public TransfereingangStornoImplementation()
            : this(new BuchungswandlerFuerVersandStorno())
        {
        }

        public TransfereingangStornoImplementation(IBuchungswandlerFuerVersandStorno buchungswandler)
        {
            _Buchungswandler = buchungswandler;
        }

        public TransfereingangStornoImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter) : this(factory, buchungsverarbeiter, new BuchungswandlerFuerVersandStorno())
        {}

        public TransfereingangStornoImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter, IBuchungswandlerFuerVersandStorno buchungswandler) 
            : base(factory, buchungsverarbeiter)
        {
            _Buchungswandler = buchungswandler;
        }

        #region ITransfereingangStornoService Members

        /// <summary>
        /// Macht die Transfer-Versand-Buchungen als Bestandes-Buchungen rückgängig
        /// und überträgt diese Buchungen in die Lsbp für den Settop Rechnungsvorschlag
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <param name="positionen"></param>
        /// <param name="buchungsEinstellungen"></param>
        /// <returns></returns>
        public FehlerObjekt StorniereVersandAlsBestand(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            // Delegates to the private helper, which holds the input check.
            return _StorniereAlsBestand(serverParameter, positionen, buchungsEinstellungen);
        }

        /// <summary>
        /// Bereitet den Transferstorno vor und bucht diesen 
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <param name="positionen"></param>
        /// <param name="buchungsEinstellungen"></param>
        /// <returns></returns>
        private FehlerObjekt _StorniereAlsBestand(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            // Null or empty positions return an empty FehlerObjekt and book nothing.
            if (positionen == null || !positionen.Any()) { return new FehlerObjekt(); }
            IList<BuchungTransfereingangStorno> buchungen = _ErstelleBuchungTransferstornoFuer(serverParameter, positionen, buchungsEinstellungen);
            // Booked without setting StornoAlsRetoure, which is the only difference from the
            // return path.
            return BucheOhneTransaktion(buchungen);
        }
        #endregion

        #region ITransfereingangStornoService Members

        /// <summary>
        /// Macht die Transfer-Versand-Buchungen als Retouren-Buchungen rückgängig
        /// und überträgt diese Buchungen in die Lsbp für den Settop Rechnungsvorschlag
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <param name="positionen"></param>
        /// <param name="buchungsEinstellungen"> </param>
        /// <returns></returns>
        public FehlerObjekt StorniereVersandAlsRetoure(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            // Delegates to the private helper that sets the return flag.
            return _StorniereAlsRetoure(serverParameter, positionen, buchungsEinstellungen);
        }

        private FehlerObjekt _StorniereAlsRetoure(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            if (positionen == null || !positionen.Any()) { return new FehlerObjekt(); }
            IList<BuchungTransfereingangStorno> buchungen = _ErstelleBuchungTransferstornoFuer(serverParameter, positionen, buchungsEinstellungen);
            // Every booking in the list gets StornoAlsRetoure before the booking call. Because the
            // list holds one booking, the flag is set once.
            buchungen.ToList().ForEach(p => p.StornoAlsRetoure = true);
            return BucheOhneTransaktion(buchungen);
        }

        #endregion

        #region ITransfereingangStornoService Members

        public FehlerObjekt StorniereOffnenVersand(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            // Menge is set to 0 before either branch runs, so both storno paths convert with a
            // quantity of zero. This happens even when the position list later turns out to be
            // empty.
            buchungsEinstellungen.Menge = 0;
            // Example: DifferenzenEinstellung 1 reverses as stock, 2 reverses as a return, and any
            // other value such as 0 or 3 falls through to the empty result.
            if (buchungsEinstellungen.DifferenzenEinstellung == 1)
            {
                return StorniereVersandAlsBestand(serverParameter, positionen, buchungsEinstellungen);
            }
            if (buchungsEinstellungen.DifferenzenEinstellung == 2)
            {
                return StorniereVersandAlsRetoure(serverParameter, positionen, buchungsEinstellungen);
            }

            // Nothing is booked for an unmatched setting, and the caller gets an error-free
            // FehlerObjekt.
            return new FehlerObjekt();
        }
        #endregion

        private IList<BuchungTransfereingangStorno> _ErstelleBuchungTransferstornoFuer(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            // One converter call for the whole position list gives exactly one storno booking per
            // call.
            return new List<BuchungTransfereingangStorno>
            {
                _Buchungswandler.WandleFuer(serverParameter, positionen, buchungsEinstellungen)
            };
        }
    }
}
