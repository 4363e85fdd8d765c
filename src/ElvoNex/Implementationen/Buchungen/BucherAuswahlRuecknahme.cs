/*
 * Prepares a selective take-back booking for the generic BucherBasis flow. InitialisiereBucher
 * binds an AusfuehrerAuswahlRuecknahme to the database access. _ErzeugeBuchungsparameter then
 * fills one parameter object with the booking's receipt, item, price, customer and Awal* reference
 * fields, so the executor gets everything in a single object.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherAuswahlRuecknahme : global::Implementationen.Buchungen.BucherBasis<IBuchungAuswahlRuecknahme, IBuchungsparameterAuswahlRuecknahme, BuchungsergebnisAuswahlRuecknahme, IAusfuehrerAuswahlRuecknahme>
    {
        #region Konstruktoren

        public BucherAuswahlRuecknahme(IBuchungAuswahlRuecknahme buchung)
            : base(buchung)
        {
        }

        public BucherAuswahlRuecknahme(IBuchungAuswahlRuecknahme buchung, IBuchungsparameterAuswahlRuecknahme buchungsparameter, IAusfuehrerAuswahlRuecknahme spAusfuehrer)
            : base(buchung, buchungsparameter, spAusfuehrer)
        {
        }

        #endregion

        #region IBucher

        /// <summary>
        /// Always creates a new executor, even when one was passed to the three-argument
        /// constructor, so the database access given here is the one used.
        /// </summary>
        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            _SpAusfuehrer = new AusfuehrerAuswahlRuecknahme(dbZugriff);
        }

        #endregion

        protected override void _ErzeugeBuchungsparameter()
        {
            // Reuses an existing parameter object and overwrites it. A new one is created only
            // when none exists.
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterAuswahlRuecknahme();
            }
            _Buchungsparameter.BonNr = _Buchung.BonNr;
            _Buchungsparameter.KeyAgru = _Buchung.KeyAgru;
            _Buchungsparameter.KeyAaus = _Buchung.KeyAaus;
            _Buchungsparameter.KeyFili = _Buchung.KeyFili;
            _Buchungsparameter.PosRef = _Buchung.PosRef;
            _Buchungsparameter.Menge = _Buchung.Menge;
            _Buchungsparameter.VkAkt = _Buchung.VkAkt;
            _Buchungsparameter.VkIst = _Buchung.VkIst;
            _Buchungsparameter.Wetter = _Buchung.Wetter;
            _Buchungsparameter.VkDatum = _Buchung.VkDatum;
            _Buchungsparameter.KeyPers = _Buchung.KeyPers;
            _Buchungsparameter.KeyKund = _Buchung.KeyKund;
            _Buchungsparameter.EditDat = _Buchung.EditDat;
            _Buchungsparameter.Waehrung = _Buchung.Waehrung;
            _Buchungsparameter.Referenz = _Buchung.Referenz;
            // The Awal* values are carried as a separate set next to the booking's own KeyFili,
            // Kasse, KeyKast, BonNr and BonPos. Both sets reach the executor unchanged and are
            // never merged or compared here.
            _Buchungsparameter.AwalKeyFili = _Buchung.AwalKeyFili;
            _Buchungsparameter.AwalKasse = _Buchung.AwalKasse;
            _Buchungsparameter.AwalKeyKast = _Buchung.AwalKeyKast;
            _Buchungsparameter.AwalBonNr = _Buchung.AwalBonNr;
            _Buchungsparameter.AwalBonPos = _Buchung.AwalBonPos;
            // IstStorniert is passed on as is. This class makes no decision based on it.
            _Buchungsparameter.IstStorniert = _Buchung.IstStorniert;
            _Buchungsparameter.Kasse = _Buchung.Kasse;
            _Buchungsparameter.KeyKast = _Buchung.KeyKast;
            _Buchungsparameter.BonPos = _Buchung.BonPos;
            _Buchungsparameter.KeyBlgk = _Buchung.KeyBlgk;
            _Buchungsparameter.BelegNummer = _Buchung.BelegNummer;
        }
    }
}
