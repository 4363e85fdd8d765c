using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Books the receipt for a return. This uses the same flow as the cancellation but never sets
    /// StornoalsRetouren.
    /// </summary>
    public class BucherEmpfangFuerRetoure :
        BucherTransfereingangStorno
    {
        public BucherEmpfangFuerRetoure(IBuchungTransfereingangStorno buchung) 
            : base(buchung) { }

        public BucherEmpfangFuerRetoure(IBuchungTransfereingangStorno buchung,
                                        IBuchungsparameterTransfereingangStorno buchungsparameter,
                                        IAusfuehrerTransfereingangStorno spAusfuehrer)
            : base(buchung, buchungsparameter, spAusfuehrer) { }

        /// <summary>
        /// StornoalsRetouren is left as the parameter object holds it, because this booking is not
        /// a cancellation turned into a return.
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
