/*
 * Builds the parameters of a sales-evaluation correction from the booking's article keys and its
 * start date AbDatum, and hands them to the AusfuehrerVkAuswertKorrektur executor through
 * BucherBasis.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Corrects the sales evaluation data of an article execution from AbDatum on.
    /// </summary>
    public class BucherVkAuswertKorrektur : BucherBasis<IBuchungUpdateBkorAuswertungsdaten, IBuchungsparameterVkAuswertKorrektur, BuchungsergebnisVkAuswertKorrektur, IAusfuehrerVkAuswertKorrektur>, IBucherVkAuswertKorrektur
    {
        public BucherVkAuswertKorrektur(IBuchungUpdateBkorAuswertungsdaten buchung)
            : base(buchung, null, new AusfuehrerVkAuswertKorrektur())
        {
            // Without InitialisiereBucher the booking runs on a connection of its own.
        }

        public BucherVkAuswertKorrektur(IBuchungUpdateBkorAuswertungsdaten buchung, IBuchungsparameterVkAuswertKorrektur buchungsparameter, IAusfuehrerVkAuswertKorrektur spAusfuehrer) : base(buchung, buchungsparameter, spAusfuehrer)
        {
        }

        #region Overrides of BucherBasis<IBuchungUpdateBkorAuswertungsdaten,IBuchungsparameterVkAuswertKorrektur,BuchungsergebnisVkAuswertKorrektur,IAusfuehrerVkAuswertKorrektur>

        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            // Swaps in an executor bound to dbZugriff; the executor passed to the constructor is
            // dropped.
            _SpAusfuehrer = new AusfuehrerVkAuswertKorrektur(dbZugriff);
        }

        protected override void _ErzeugeBuchungsparameter()
        {
            // Reuses a parameter object from the constructor and creates one only when none was
            // given.
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterVkAuswertKorrektur();
            }

            // All three values are copied on each call, so earlier values in the parameter object
            // are overwritten, AbDatum included.
            _Buchungsparameter.KeyAgru = _Buchung.KeyAgru;
            _Buchungsparameter.KeyAaus = _Buchung.KeyAaus;
            _Buchungsparameter.AbDatum = _Buchung.AbDatum;
        }

        #endregion
    }
}
