/*
 * Books a sale. _ErzeugeBuchungsparameter copies keys, quantity, prices, date, person, customer,
 * reduction reason, currency and reference from the booking. It derives Furnitur from PosRef and
 * KeyAaus, fixes Kurs at 1.00 and leaves the remaining fields at zero or null. InitialisiereBucher
 * creates the executor from the database access, and _ErweitereBuchungsergebnis ensures a result
 * exists and links it to the booking.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherVerkauf : BucherBasis<IBuchungVerkauf, IBuchungsparameterVerkauf, BuchungsergebnisVerkauf, IAusfuehrerVerkauf>
    {
        public BucherVerkauf(IBuchungVerkauf buchung) : base(buchung)
        {
        }

        public BucherVerkauf(IBuchungVerkauf buchung, IBuchungsparameterVerkauf buchungsparameter, IAusfuehrerVerkauf spAusfuehrer) : base(buchung, buchungsparameter, spAusfuehrer)
        {
        }

        #region Overrides of BucherBasis<IBuchungVerkauf,IBuchungsparameterVerkauf>

        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            // This overwrites any executor supplied to the three-argument constructor.
            _SpAusfuehrer = new AusfuehrerVerkauf(dbZugriff);
        }

        protected override void _ErzeugeBuchungsparameter()
        {
            // An existing parameter object, such as one given to the constructor, is reused and
            // its fields are overwritten.
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterVerkauf();
            }

            _Buchungsparameter.KeyAaus = _Buchung.KeyAaus;
            _Buchungsparameter.KeyAgru = _Buchung.KeyAgru;
            _Buchungsparameter.KeyFili = _Buchung.KeyFili;
            // Artkz, Aktion, BonNr, Kasse, KeyKast, BonPos, AgruPrwert and AgruPrStatus are fixed
            // at 0, and Wetter, Praemie, ReklGru and AgruPrae are fixed at null.
            _Buchungsparameter.Artkz = 0;
            _Buchungsparameter.PosRef = _Buchung.PosRef;
            _Buchungsparameter.Menge = _Buchung.Menge;
            _Buchungsparameter.VkAkt = _Buchung.VkAkt;
            _Buchungsparameter.VkIst = _Buchung.VkIst;
            _Buchungsparameter.Wetter = null;
            _Buchungsparameter.BuchDatum = _Buchung.BuchDatum;
            _Buchungsparameter.KeyPers = _Buchung.KeyPers;
            _Buchungsparameter.KeyKund = _Buchung.KeyKund;
            _Buchungsparameter.RedGru = _Buchung.RedGru;
            _Buchungsparameter.Praemie = null;
            _Buchungsparameter.Aktion = 0;
            _Buchungsparameter.Waehrung = _Buchung.Waehrung;
            _Buchungsparameter.Furnitur = _SetzeKennzeichenObEsEineFurniturIst();
            _Buchungsparameter.BonNr = 0;
            // Kurs is always 1.00, whatever currency the booking has.
            _Buchungsparameter.Kurs = 1.00M;
            _Buchungsparameter.Referenz = _Buchung.Referenz;
            _Buchungsparameter.ReklGru = null;
            _Buchungsparameter.Kasse = 0;
            _Buchungsparameter.KeyKast = 0;
            _Buchungsparameter.BonPos = 0;
            _Buchungsparameter.AgruPrwert = 0;
            _Buchungsparameter.AgruPrae = null;
            _Buchungsparameter.AgruPrStatus = 0;
        }

        private short _SetzeKennzeichenObEsEineFurniturIst()
        {
            // Both values must equal 255 to give Gutschein. PosRef 255 with KeyAaus 255 gives
            // Gutschein, while PosRef 255 with KeyAaus 3 gives Artikel. The enum value is cast to
            // short for the parameter.
            return _Buchung.PosRef == 255 && _Buchung.KeyAaus == 255 ? (short) Vkfurn.Gutschein : (short) Vkfurn.Artikel;
        }

        protected override void _ErweitereBuchungsergebnis()
        {
            // A new result starts with an empty FehlerObjekt; either way, the booking is attached
            // below.
            if (_Buchungsergebnis == null)
            {
                _Buchungsergebnis = new BuchungsergebnisVerkauf
                {
                    Buchungsfehler = new FehlerObjekt()
                };

            }

            _Buchungsergebnis.Buchung = _Buchung;
        }

        #endregion
    }
}
