/*
 * Cancels a received transfer with a booking of type BuchungEmpfangStornoMitTransferkonto.
 * Storniere passes all positions to the injected converter, which builds one booking, and books it
 * through BucheOhneTransaktion from the base class. Unlike the return variant, this code sets no
 * StornoAlsRetoure flag and catches no exceptions.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Interfaces.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class TransfereingangEmpfangStornoUeberTransferImplementation : BuchungImplementationBasis<BuchungEmpfangStornoMitTransferkonto>, ITransfereingangEmpfangStornoUebertransferService
    {
        /// <summary>
        /// This is the same converter type as in the return and branch-move services; here
        /// WandleFuer is asked for BuchungEmpfangStornoMitTransferkonto.
        /// </summary>
        private readonly IBuchungswandlerFuerEmpfangStorno _Buchungswandler;

        /// <summary>
        /// Uses the base class's parameterless constructor, so no session factory or booking
        /// processor is supplied here.
        /// </summary>
        public TransfereingangEmpfangStornoUeberTransferImplementation()
            : this(new BuchungswandlerFuerEmpfangStorno())
        {
        }

        public TransfereingangEmpfangStornoUeberTransferImplementation(IBuchungswandlerFuerEmpfangStorno buchungswandler)
        {
            _Buchungswandler = buchungswandler;
        }

        public TransfereingangEmpfangStornoUeberTransferImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter) : this(factory, buchungsverarbeiter, new BuchungswandlerFuerEmpfangStorno())
        {}

        public TransfereingangEmpfangStornoUeberTransferImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter, IBuchungswandlerFuerEmpfangStorno buchungswandler)
            : base(factory, buchungsverarbeiter)
        {
            _Buchungswandler = buchungswandler;
        }

        /// <summary>
        /// Läuft im Hintergrund im eigenen Thread
        /// Buchungstyp = Transferstorno
        /// Bucht den Transfereingang Storno (im Hintergrund Transferkonto zum Auftragskonto und Auftragskonto(Verschiebdlog) zum Transferkonto)
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <param name="positionen"></param>
        /// <param name="buchungsEinstellungen"></param>
        /// <returns></returns>
        public FehlerObjekt Storniere(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            // Null or empty input returns an empty FehlerObjekt without calling the converter or
            // the base class.
            if (positionen == null || !positionen.Any()) { return new FehlerObjekt(); }
            IList<BuchungEmpfangStornoMitTransferkonto> buchungen = _ErstelleBuchungTransferstornoFuer(serverParameter, positionen, buchungsEinstellungen);
            // The result of BucheOhneTransaktion is returned unchanged, and exceptions propagate
            // to the caller.
            return BucheOhneTransaktion(buchungen);
        }

        private IList<BuchungEmpfangStornoMitTransferkonto> _ErstelleBuchungTransferstornoFuer(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen) 
        {
            // One converter call covers every position, so exactly one booking is booked per call.
            return new List<BuchungEmpfangStornoMitTransferkonto>
            {
                _Buchungswandler.WandleFuer<BuchungEmpfangStornoMitTransferkonto>(serverParameter, positionen, buchungsEinstellungen)
            };
        }
    }
}
