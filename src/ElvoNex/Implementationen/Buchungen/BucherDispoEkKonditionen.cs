/*
 * Prepares a DispoEkKonditionen booking for the generic BucherBasis flow. Header values and a list
 * of positions are copied into a parameter object. Each booking position becomes a new parameter
 * position carrying its prices, rate and keys. InitialisiereBucher binds the executor to the
 * database access that will run the booking.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherDispoEkKonditionen : global::Implementationen.Buchungen.BucherBasis<IBuchungDispoEkKonditionen, IBuchungsparameterDispoEkKonditionen, BuchungsergebnisDispoEkKonditionen, IAusfuehrerDispoEkKonditionen>
    {
        #region Konstruktoren

        public BucherDispoEkKonditionen(IBuchungDispoEkKonditionen buchung)
            : base(buchung)
        {
        }

        public BucherDispoEkKonditionen(IBuchungDispoEkKonditionen buchung, IBuchungsparameterDispoEkKonditionen buchungsparameter, IAusfuehrerDispoEkKonditionen spAusfuehrer)
            : base(buchung, buchungsparameter, spAusfuehrer)
        {
        }

        #endregion

        #region IBucher

        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            _SpAusfuehrer = new AusfuehrerDispoEkKonditionen(dbZugriff);
        }

        #endregion

        protected override void _ErzeugeBuchungsparameter()
        {
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterDispoEkKonditionen();
            }
            // Mandant comes from the booking's ServerParameter rather than from a booking field.
            // This means Parameter must be set before the parameters are built.
            _Buchungsparameter.Mandant = _Buchung.Parameter.Mandant;
            _Buchungsparameter.BestNr = _Buchung.BestNr;
            _Buchungsparameter.KeyAgru = _Buchung.KeyAgru;
            _Buchungsparameter.KeyAaus = _Buchung.KeyAaus;
            _Buchungsparameter.LfdNr = _Buchung.LfdNr;
            _Buchungsparameter.Waehrung = _Buchung.Waehrung;
            // Positions are rebuilt on every call, so a reused parameter object never keeps
            // positions from an earlier call.
            _Buchungsparameter.Positionen = _WandlePositionen(_Buchung.Positionen);
        }

        /// <summary>
        /// Maps each position and materialises the result with ToList, so the parameters hold a
        /// fixed list. An empty Positionen gives an empty list, and a null one makes Select throw
        /// ArgumentNullException.
        /// </summary>
        private IList<BuchungsparameterDispoEkKonditionenPosition> _WandlePositionen(IEnumerable<BuchungDispoEkKonditionenPosition> positionen)
        {
            return positionen.Select(_ErstelleParameterPosition).ToList();
        }

        /// <summary>
        /// Creates a new parameter position per booking position and copies nine fields one to one.
        /// No values are converted or checked.
        /// </summary>
        private BuchungsparameterDispoEkKonditionenPosition _ErstelleParameterPosition(BuchungDispoEkKonditionenPosition position)
        {
            return new BuchungsparameterDispoEkKonditionenPosition
            {
                KeyFili = position.KeyFili,
                PosRef = position.PosRef,
                EkNetto = position.EkNetto,
                EkBrutto = position.EkBrutto,
                EkLief = position.EkLief,
                EkKosten = position.EkKosten,
                Kurs = position.Kurs,
                KeyAkez = position.KeyAkez,
                KeyWpag = position.KeyWpag
            };
        }
    }
}
