/*
 * Fills the booking parameters of a price-band correction from the booking's article keys and
 * hands them to the AusfuehrerPreislagenKorrektur stored-procedure executor through BucherBasis.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Corrects the price bands (Preislagen) of an article execution's evaluation data.
    /// </summary>
    public class BucherPreislagenKorrektur : BucherBasis<IBuchungSwrPreislagenAktualisieren, IBuchungsparameterPreislagenKorrektur, BuchungsergebnisPreislagenKorrektur, IAusfuehrerPreislagenKorrektur>, IBucherPreislagenKorrektur
    {
        public BucherPreislagenKorrektur(IBuchungSwrPreislagenAktualisieren buchung)
            : base(buchung, null, new AusfuehrerPreislagenKorrektur())
        {
            // Without InitialisiereBucher the booking runs on a connection of its own.
        }

        public BucherPreislagenKorrektur(IBuchungSwrPreislagenAktualisieren buchung, IBuchungsparameterPreislagenKorrektur buchungsparameter, IAusfuehrerPreislagenKorrektur spAusfuehrer) : base(buchung, buchungsparameter, spAusfuehrer)
        {
        }

        #region Overrides of BucherBasis<IBuchungSwrPreislagenAktualisieren,IBuchungsparameterPreislagenKorrektur,BuchungsergebnisPreislagenKorrektur,IAusfuehrerPreislagenKorrektur>

        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            // Replaces the executor given to the constructor with one bound to dbZugriff, so an
            // injected executor is dropped.
            _SpAusfuehrer = new AusfuehrerPreislagenKorrektur(dbZugriff);
        }

        protected override void _ErzeugeBuchungsparameter()
        {
            // A parameter object given to the constructor is reused; one is created only when none
            // was given.
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterPreislagenKorrektur();
            }

            // The keys are copied on every call, overwriting any KeyAgru and KeyAaus the parameter
            // object already held.
            _Buchungsparameter.KeyAgru = _Buchung.KeyAgru;
            _Buchungsparameter.KeyAaus = _Buchung.KeyAaus;
        }

        #endregion
    }
}
