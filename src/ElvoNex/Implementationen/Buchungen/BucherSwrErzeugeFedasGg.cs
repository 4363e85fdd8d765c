/*
 * Maps a booking that carries FedasGg, FedasRefGg and Herkunft onto the parameters of its
 * executor. InitialisiereBucher builds that executor from the database access.
 * _ErzeugeBuchungsparameter reuses a parameter object supplied to the constructor, or creates one,
 * and then copies the three values across.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherSwrErzeugeFedasGg : BucherBasis<IBuchungSwrErzeugeFedasGg, IBuchungsparameterSwrErzeugeFedasGg, BuchungsergebnisSwrErzeugeFedasGg, IAusfuehrerSwrErzeugeFedasGg>
    {
        public BucherSwrErzeugeFedasGg(IBuchungSwrErzeugeFedasGg buchung) : base(buchung)
        {
        }

        public BucherSwrErzeugeFedasGg(IBuchungSwrErzeugeFedasGg buchung, IBuchungsparameterSwrErzeugeFedasGg buchungsparameter, IAusfuehrerSwrErzeugeFedasGg spAusfuehrer) : base(buchung, buchungsparameter, spAusfuehrer)
        {
        }

        #region Overrides of BucherBasis<IBuchungSwrErzeugeFedasGg,IBuchungsparameterSwrErzeugeFedasGg,BuchungsergebnisSwrErzeugeFedasGg,IAusfuehrerSwrErzeugeFedasGg>

        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            // Any executor given to the three-argument constructor is replaced here.
            _SpAusfuehrer = new AusfuehrerSwrErzeugeFedasGg(dbZugriff);
        }

        protected override void _ErzeugeBuchungsparameter()
        {
            // An existing parameter object keeps its identity; only its three fields are
            // overwritten.
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterSwrErzeugeFedasGg();
            }

            _Buchungsparameter.FedasGg = _Buchung.FedasGg;
            _Buchungsparameter.FedasRefGg = _Buchung.FedasRefGg;
            _Buchungsparameter.Herkunft = _Buchung.Herkunft;
        }

        #endregion
    }
}
