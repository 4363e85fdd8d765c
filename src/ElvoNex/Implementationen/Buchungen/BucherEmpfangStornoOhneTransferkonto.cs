/*
 * Cancels a transfer receipt booked without a transfer account, using the
 * BucherTransfereingangStorno flow for validation, booking and cleanup.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherEmpfangStornoOhneTransferkonto :
        BucherTransfereingangStorno
    {
        public BucherEmpfangStornoOhneTransferkonto(IBuchungTransfereingangStorno buchung)
            : base(buchung) { }

        public BucherEmpfangStornoOhneTransferkonto(IBuchungTransfereingangStorno buchung,
                                                    IBuchungsparameterTransfereingangStorno buchungsparameter,
                                                    IAusfuehrerTransfereingangStorno spAusfuehrer)
            : base(buchung, buchungsparameter, spAusfuehrer) { }

        /// <summary>
        /// The flags are turned into bytes, 1 for true and 0 for false. StornoalsRetouren is not
        /// set here, unlike in the base class.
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
            // This flag is what tells the shared executor that the receipt was booked without a
            // transfer account. It is always true for this class.
            _Buchungsparameter.IstEmpfangStornoOhneTransferkonto = true;
            _Buchungsparameter.Positionen = new List<BuchungTransfereingangPosition>(_Buchung.Positionen);
        }
    }
}
