/*
 * Books the sale of Furnituren by copying the booking straight into the executor's parameters.
 * Unlike the plain sale booker, it takes the till fields (Kasse, KeyKast, BonNr, BonPos), the
 * weather and the premium value, premiums and status from the booking instead of fixing them at
 * zero or null. InitialisiereBucher creates the executor from the database access. This class does
 * not override _ErweitereBuchungsergebnis.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherVerkaufFurnituren : BucherBasis<IBuchungVerkaufFurnituren, IBuchungsparameterVerkaufFurnituren, BuchungsergebnisVerkaufFurnituren, IAusfuehrerVerkaufFurnituren>
    {
        public BucherVerkaufFurnituren(IBuchungVerkaufFurnituren buchung) : base(buchung)
        {
        }

        public BucherVerkaufFurnituren(IBuchungVerkaufFurnituren buchung, IBuchungsparameterVerkaufFurnituren buchungsparameter, IAusfuehrerVerkaufFurnituren spAusfuehrer) : base(buchung, buchungsparameter, spAusfuehrer)
        {
        }

        #region Overrides of BucherBasis<IBuchungVerkaufFurnituren,IBuchungsparameterVerkaufFurnituren,BuchungsergebnisVerkaufFurnituren,IAusfuehrerVerkaufFurnituren>

        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            // This replaces any executor handed to the three-argument constructor.
            _SpAusfuehrer = new AusfuehrerVerkaufFurnituren(dbZugriff);
        }

        protected override void _ErzeugeBuchungsparameter()
        {
            // A parameter object supplied to the constructor is reused and its fields are
            // overwritten.
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterVerkaufFurnituren();
            }

            _Buchungsparameter.KeyAgru = _Buchung.KeyAgru;
            _Buchungsparameter.KeyFili = _Buchung.KeyFili;
            _Buchungsparameter.Menge = _Buchung.Menge;
            _Buchungsparameter.VkAkt = _Buchung.VkAkt;
            _Buchungsparameter.VkIst = _Buchung.VkIst;
            _Buchungsparameter.Wetter = _Buchung.Wetter;
            // Several booking properties carry names that differ from their parameters:
            // Buchungsdatum becomes BuchDatum, Reduzierungsgrund becomes RedGru, AgruPraemienWert
            // becomes AgruPrwert, AgruPraemien becomes AgruPrae and PraemienStatus becomes
            // AgruPrStatus.
            _Buchungsparameter.BuchDatum = _Buchung.Buchungsdatum;
            _Buchungsparameter.KeyPers = _Buchung.KeyPers;
            _Buchungsparameter.KeyKund = _Buchung.KeyKund;
            _Buchungsparameter.Referenz = _Buchung.Referenz;
            _Buchungsparameter.RedGru = _Buchung.Reduzierungsgrund;
            _Buchungsparameter.Kasse = _Buchung.Kasse;
            _Buchungsparameter.KeyKast = _Buchung.KeyKast;
            _Buchungsparameter.BonNr = _Buchung.BonNr;
            _Buchungsparameter.BonPos = _Buchung.BonPos;
            _Buchungsparameter.AgruPrwert = _Buchung.AgruPraemienWert;
            _Buchungsparameter.AgruPrae = _Buchung.AgruPraemien;
            _Buchungsparameter.AgruPrStatus = _Buchung.PraemienStatus;
        }

        #endregion
    }
}
