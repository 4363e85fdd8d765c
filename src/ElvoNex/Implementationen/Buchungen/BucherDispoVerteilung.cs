/*
 * Prepares a DispoVerteilung booking between a source and a target branch key for the generic
 * BucherBasis flow. InitialisiereBucher binds the executor to the database access, and
 * _ErzeugeBuchungsparameter copies the header values into a single reused parameter object. No
 * positions are involved.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherDispoVerteilung : global::Implementationen.Buchungen.BucherBasis<IBuchungDispoVerteilung, IBuchungsparameterDispoVerteilung, BuchungsergebnisDispoVerteilung, IAusfuehrerDispoVerteilung>
    {
        #region Konstruktoren

        public BucherDispoVerteilung(IBuchungDispoVerteilung buchung)
            : base(buchung)
        {
        }

        public BucherDispoVerteilung(IBuchungDispoVerteilung buchung, IBuchungsparameterDispoVerteilung buchungsparameter, IAusfuehrerDispoVerteilung spAusfuehrer)
            : base(buchung, buchungsparameter, spAusfuehrer)
        {
        }

        #endregion

        #region IBucher

        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            // Replaces any executor given to the three-argument constructor.
            _SpAusfuehrer = new AusfuehrerDispoVerteilung(dbZugriff);
        }

        #endregion

        protected override void _ErzeugeBuchungsparameter()
        {
            // The parameter object is reused when already set and overwritten field by field.
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterDispoVerteilung();
            }
            _Buchungsparameter.VonKeyFiliale = _Buchung.VonKeyFiliale;
            _Buchungsparameter.AnKeyFiliale = _Buchung.AnKeyFiliale;
            _Buchungsparameter.KeyAgru = _Buchung.KeyAgru;
            _Buchungsparameter.KeyAaus = _Buchung.KeyAaus;
            _Buchungsparameter.Sortiment = _Buchung.Sortiment;
            _Buchungsparameter.Buchungsdatum = _Buchung.Buchungsdatum;
            // The print flag is turned into a byte: true gives 1 and false gives 0.
            _Buchungsparameter.Lieferschein = _Buchung.DruckeLieferschein ? (byte)1 : (byte)0;
        }
    }
}
