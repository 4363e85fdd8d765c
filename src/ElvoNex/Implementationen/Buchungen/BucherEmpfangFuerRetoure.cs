using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Books the receipt for a return. This uses the same flow as the cancellation; the booking's
    /// StornoAlsRetoure goes to StornoalsRetouren, so the procedure books the receipt as a return.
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
    }
}
