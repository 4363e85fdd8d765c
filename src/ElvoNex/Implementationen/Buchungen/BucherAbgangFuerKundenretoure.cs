/*
 * Prepares an outgoing booking for a customer return. The work is split with the generic
 * BucherBasis: InitialisiereBucher supplies the stored-procedure executor, and
 * _ErzeugeBuchungsparameter copies the booking's fields into a parameter object for it. The base
 * class decides when each hook runs.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherAbgangFuerKundenretoure : global::Implementationen.Buchungen.BucherBasis<IBuchungAbgangFuerKundenretoure, IBuchungsparameterAbgangFuerKundenretoure, BuchungsergebnisAbgangFuerKundenretoure, IAusfuehrerAbgangFuerKundenretoure>
    {
        #region Konstruktoren

        public BucherAbgangFuerKundenretoure(IBuchungAbgangFuerKundenretoure buchung)
            : base(buchung)
        {
        }

        public BucherAbgangFuerKundenretoure(IBuchungAbgangFuerKundenretoure buchung, IBuchungsparameterAbgangFuerKundenretoure buchungsparameter, IAusfuehrerAbgangFuerKundenretoure spAusfuehrer)
            : base(buchung, buchungsparameter, spAusfuehrer)
        {
        }

        #endregion

        #region IBucher

        /// <summary>
        /// This replaces any executor passed to the three-argument constructor with one bound to
        /// the given database access.
        /// </summary>
        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            _SpAusfuehrer = new AusfuehrerAbgangFuerKundenretoure(dbZugriff);
        }

        #endregion

        protected override void _ErzeugeBuchungsparameter()
        {
            // A parameter object that is already set is reused and overwritten field by field. A
            // new one is built only when none exists, so repeated calls never pile up objects.
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterAbgangFuerKundenretoure();
            }
            _Buchungsparameter.KeyAgru = _Buchung.KeyAgru;
            _Buchungsparameter.KeyAaus = _Buchung.KeyAaus;
            _Buchungsparameter.KeyFili = _Buchung.KeyFili;
            // The names differ here: the booking's PosRef is stored as KeyPosRef, while every
            // other field keeps its name.
            _Buchungsparameter.KeyPosRef = _Buchung.PosRef;
            _Buchungsparameter.Menge = _Buchung.Menge;
            _Buchungsparameter.VkIst = _Buchung.VkIst;
            _Buchungsparameter.EkNetto = _Buchung.EkNetto;
            _Buchungsparameter.EkBrutto = _Buchung.EkBrutto;
            _Buchungsparameter.KeyPers = _Buchung.KeyPers;
            _Buchungsparameter.KeyKund = _Buchung.KeyKund;
            _Buchungsparameter.BonNr = _Buchung.BonNr;
        }
    }
}
