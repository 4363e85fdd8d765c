/*
 * Books a received transfer as a return. Buche hands the positions and settings to the injected
 * converter, which turns all positions into one BuchungEmpfangFuerRetoure. The booking is marked
 * with StornoAlsRetoure and passed to BucheOhneTransaktion from the base class. Exceptions are
 * caught and returned inside the FehlerObjekt, and an error log entry is written when the result
 * holds errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Interfaces.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class TransferEmpfangFuerRetoureImplementation : BuchungImplementationBasis<BuchungEmpfangFuerRetoure>, ITransferEmpfangFuerRetoureService, IBuchungService<BuchungEmpfangFuerRetoure>
    {
        /// <summary>
        /// The converter that turns the whole position list into one booking object; it is read
        /// only in _ErstelleBuchungTransferstornoFuer.
        /// </summary>
        private readonly IBuchungswandlerFuerEmpfangStorno _Buchungswandler;

        /// <summary>
        /// Uses the base class's parameterless constructor, so no session factory or booking
        /// processor is passed in from here.
        /// </summary>
        public TransferEmpfangFuerRetoureImplementation()
            : this(new BuchungswandlerFuerEmpfangStorno())
        {
        }

        public TransferEmpfangFuerRetoureImplementation(IBuchungswandlerFuerEmpfangStorno buchungswandler)
        {
            _Buchungswandler = buchungswandler;
        }

        public TransferEmpfangFuerRetoureImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter, IBuchungswandlerFuerEmpfangStorno buchungswandler) 
            : base(factory, buchungsverarbeiter)
        {
            _Buchungswandler = buchungswandler;
        }

        public TransferEmpfangFuerRetoureImplementation(IDbSessionFactory factory, IBuchungsverarbeiter buchungsverarbeiter) :
            this(factory, buchungsverarbeiter, new BuchungswandlerFuerEmpfangStorno())
        {
        }

        /// <summary>
        /// Buchung eines Transfereingangs für eine Retoure in Form eines Buchungsobjekts
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <param name="positionen"></param>
        /// <param name="buchungsEinstellungen"></param>
        /// <returns></returns>
        public FehlerObjekt Buche(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            FehlerObjekt fehlerObjekt = new FehlerObjekt();
            // Any exception from conversion or booking becomes an error entry holding its full
            // text, so callers only need to inspect the returned FehlerObjekt.
            try
            {
                fehlerObjekt.AddRange(_BucheEmpfangAlsRetouren(serverParameter, positionen, buchungsEinstellungen));
            }
            catch (Exception ex)
            { 
                fehlerObjekt.Add(ex.ToString());
            }
            finally
            {
                // Runs on both paths, so one log entry is written whether the errors came from the
                // booking result or from a caught exception.
                if (fehlerObjekt.HatFehler())
                {
                    LogSchreiber.SchreibeLogEintrag(LogLevel.Error, "Fehler beim Buchen der Transfer als Retouren.", serverParameter.UserId, "TransferEmpfangFuerRetoureImplementation:Buche");
                }
            }
            return fehlerObjekt;
        }

        private FehlerObjekt _BucheEmpfangAlsRetouren(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            // A null or empty list books nothing and yields an error-free FehlerObjekt.
            if (positionen == null || !positionen.Any()) { return new FehlerObjekt(); }
            IList<BuchungEmpfangFuerRetoure> buchungen = _ErstelleBuchungTransferstornoFuer(serverParameter, positionen, buchungsEinstellungen);
            // The return flag is set here, after conversion and before the booking call.
            buchungen.ToList().ForEach(p => p.StornoAlsRetoure = true);
            return BucheOhneTransaktion(buchungen);
        }

        private IList<BuchungEmpfangFuerRetoure> _ErstelleBuchungTransferstornoFuer(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen) 
        {
            // All positions go into a single converter call, so this list always holds exactly one
            // booking, whatever the number of positions.
            return new List<BuchungEmpfangFuerRetoure>
            {
                _Buchungswandler.WandleFuer<BuchungEmpfangFuerRetoure>(serverParameter, positionen, buchungsEinstellungen)
            };
        }
    }
}
