/*
 * Turns a return booking (Ruecknahme) into the parameter set for its executor and links the
 * booking to the result. InitialisiereBucher creates the executor from the database access.
 * _ErzeugeBuchungsparameter copies the booking's keys, quantity, prices, date, person, customer,
 * currency, reference and reduction reason, and fixes every other field at zero or null.
 * _ErweitereBuchungsergebnis makes sure a result object exists and points it back to the booking.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherRuecknahme : BucherBasis<IBuchungRuecknahme, IBuchungsparameterRuecknahme, BuchungsergebnisRuecknahme, IAusfuehrerRuecknahme>
    {
        public BucherRuecknahme(IBuchungRuecknahme buchung) : base(buchung)
        {
        }

        public BucherRuecknahme(IBuchungRuecknahme buchung, IBuchungsparameterRuecknahme buchungsparameter, IAusfuehrerRuecknahme spAusfuehrer) : base(buchung, buchungsparameter, spAusfuehrer)
        {
        }

        #region Overrides of BucherBasis<IBuchungRuecknahme,IBuchungsparameterRuecknahme,BuchungsergebnisRuecknahme,IAusfuehrerRuecknahme>

        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            // This replaces any executor passed to the three-argument constructor, whatever it
            // was.
            _SpAusfuehrer = new AusfuehrerRuecknahme(dbZugriff);
        }

        protected override void _ErzeugeBuchungsparameter()
        {
            // A parameter object passed to the constructor is reused and its fields are
            // overwritten below; otherwise a new one is created.
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterRuecknahme();
            }

            _Buchungsparameter.KeyAgru = _Buchung.KeyAgru;
            _Buchungsparameter.KeyAaus = _Buchung.KeyAaus;
            _Buchungsparameter.KeyFili = _Buchung.KeyFili;
            // A return booking does not carry these fields, so they are fixed here: Artkz, BonNr,
            // Kasse, KeyKast, BonPos, AgruPrwert and AgruPrStatus are 0, and Wetter, ReklGru and
            // AgruPrae are null.
            _Buchungsparameter.Artkz = 0;
            // The booking's PosRef goes into the parameter named KeyPosRef.
            _Buchungsparameter.KeyPosRef = _Buchung.PosRef;
            _Buchungsparameter.Menge = _Buchung.Menge;
            _Buchungsparameter.VkAkt = _Buchung.VkAkt;
            _Buchungsparameter.VkIst = _Buchung.VkIst;
            _Buchungsparameter.Wetter = null;
            _Buchungsparameter.BuchDatum = _Buchung.BuchDatum;
            _Buchungsparameter.KeyPers = _Buchung.KeyPers;
            _Buchungsparameter.KeyKund = _Buchung.KeyKund;
            _Buchungsparameter.Waehrung = _Buchung.Waehrung;
            _Buchungsparameter.BonNr = 0;
            _Buchungsparameter.Referenz = _Buchung.Referenz;
            _Buchungsparameter.RedGru = _Buchung.RedGru;
            _Buchungsparameter.ReklGru = null;
            _Buchungsparameter.Kasse = 0;
            _Buchungsparameter.KeyKast = 0;
            _Buchungsparameter.BonPos = 0;
            _Buchungsparameter.AgruPrwert = 0;
            _Buchungsparameter.AgruPrae = null;
            _Buchungsparameter.AgruPrStatus = 0;
        }

        protected override void _ErweitereBuchungsergebnis()
        {
            // A result created here starts with an empty FehlerObjekt, while an existing result
            // keeps its error object; in both cases the booking is attached below.
            if (_Buchungsergebnis == null)
            {
                _Buchungsergebnis = new BuchungsergebnisRuecknahme
                {
                    Buchungsfehler = new FehlerObjekt()
                };
            }

            _Buchungsergebnis.Buchung = _Buchung;
        }

        #endregion
    }
}
