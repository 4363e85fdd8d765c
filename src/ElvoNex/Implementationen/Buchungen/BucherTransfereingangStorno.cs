/*
 * Cancels a transfer receipt and is the base for the three Empfang handlers. It fills the
 * parameters from the booking and skips bookings that have no positions. If an exception is
 * thrown, the executor's close-out runs before the exception is rethrown. Subclasses override only
 * _ErzeugeBuchungsparameter, so validation and error handling are shared by all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherTransfereingangStorno :
        BucherBasis<IBuchungTransfereingangStorno, 
                    IBuchungsparameterTransfereingangStorno, 
                    BuchungsergebnisTranfereingangStorno, 
                    IAusfuehrerTransfereingangStorno>
    {
        public BucherTransfereingangStorno(IBuchungTransfereingangStorno buchung)
            : base(buchung)
        { }

        public BucherTransfereingangStorno(IBuchungTransfereingangStorno buchung, 
                                           IBuchungsparameterTransfereingangStorno buchungsparameter, 
                                           IAusfuehrerTransfereingangStorno spAusfuehrer) 
            : base (buchung, buchungsparameter, spAusfuehrer)
        { }

        /// <summary>
        /// Keeps an executor supplied to the constructor; the one-argument constructor supplies
        /// none, so one is created here (also for the three Empfang handlers derived from this).
        /// </summary>
        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            _SpAusfuehrer = _SpAusfuehrer ?? new AusfuehrerTransfereingangStorno();
            _SpAusfuehrer.InitialisiereAusfuehrer(dbZugriff);
        }

        /// <summary>
        /// Reuses a parameter object passed to the constructor. The booleans are written as 1 or 0,
        /// and the positions are copied into a new list, so the booking's own list stays separate.
        /// </summary>
        protected override void _ErzeugeBuchungsparameter()
        {
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterTransfereingangStorno();
            }

            _Buchungsparameter.PcName = _Buchung.PcName;
            _Buchungsparameter.Lieferschein = _Buchung.DruckeLieferschein ? (byte)1 : (byte)0;
            _Buchungsparameter.NegativerBestandErlaubt = _Buchung.NegativerBestandErlaubt ? (byte)1 : (byte)0;
            _Buchungsparameter.StornoalsRetouren = _Buchung.StornoAlsRetoure ? (byte)1 : (byte)0;
            _Buchungsparameter.Positionen = new List<BuchungTransfereingangPosition>(_Buchung.Positionen);
        }

        protected override void _Buche()
        {
            // A null booking, or null or empty positions, ends the call quietly without booking
            // anything.
            if (!_IstDieBuchungGueltig())
            {
                return;
            }

            try
            {
                base._Buche();
            }
            catch (Exception)
            {
                // Close-out runs on whichever executor is current, and then the same exception is
                // rethrown.
                _FuehreAbschlussarbeitenAus();
                throw;
            }
        }

        private bool _IstDieBuchungGueltig()
        {
            return _Buchung != null &&
                   _Buchung.Positionen != null &&
                   _Buchung.Positionen.Any();
        }

        protected override void _FuehreAbschlussarbeitenAus()
        {
            // The null-conditional operator allows this call even when InitialisiereBucher never
            // set an executor.
            _SpAusfuehrer?.FuehreAbschlussarbeitenAus();
        }
    }
}
