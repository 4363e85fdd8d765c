/*
 * Cancels a transfer receipt by reusing the BucherTransfereingangStorno flow for validation,
 * booking and cleanup. It overrides only how the parameter object is filled from the booking.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherEmpfangStornoMitTransferkonto:
        BucherTransfereingangStorno
    {
        public BucherEmpfangStornoMitTransferkonto(IBuchungTransfereingangStorno buchung) 
            : base(buchung) { }

        public BucherEmpfangStornoMitTransferkonto(IBuchungTransfereingangStorno buchung,
                                                   IBuchungsparameterTransfereingangStorno buchungsparameter,
                                                   IAusfuehrerTransfereingangStorno spAusfuehrer)
            : base(buchung, buchungsparameter, spAusfuehrer) { }

        /// <summary>
        /// Reuses a parameter object supplied to the constructor and otherwise creates one. It sets
        /// PC name, delivery-note flag, negative-stock flag and a copy of the positions, but not
        /// StornoalsRetouren, so that field keeps whatever the object already holds.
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
            _Buchungsparameter.Positionen = new List<BuchungTransfereingangPosition>(_Buchung.Positionen);
        }
    }
}
