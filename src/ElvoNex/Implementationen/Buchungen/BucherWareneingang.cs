/*
 * Books a goods receipt with several positions. _ErzeugeBuchungsparameter copies the header data
 * (keys, Mandant, Editor, dates, delivery-note and invoice numbers, Beig, Valuta). It then maps
 * each booking position onto a new parameter position, so the executor receives parameter objects
 * rather than the booking's own positions. InitialisiereBucher creates the executor from the
 * database access, and _ErweitereBuchungsergebnis ensures a result exists and links it to the
 * booking.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherWareneingang : BucherBasis<IBuchungWareneingang, IBuchungsparameterWareneingang, BuchungsergebnisWareneingang, IAusfuehrerWareneingang>
    {
        public BucherWareneingang(IBuchungWareneingang buchung) : base(buchung)
        {
        }

        public BucherWareneingang(IBuchungWareneingang buchung, IBuchungsparameterWareneingang buchungsparameter, IAusfuehrerWareneingang spAusfuehrer) : base(buchung, buchungsparameter, spAusfuehrer)
        {
        }

        #region Overrides of BucherBasis<IBuchungWareneingang,IBuchungsparameterWareneingang,BuchungsergebnisWareneingang,IAusfuehrerWareneingang>

        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            // This replaces any executor supplied to the three-argument constructor.
            _SpAusfuehrer = new AusfuehrerWareneingang(dbZugriff);
        }

        protected override void _ErzeugeBuchungsparameter()
        {
            // A parameter object supplied to the constructor is reused and its fields are
            // overwritten.
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterWareneingang();
            }

            _Buchungsparameter.KeyAaus = _Buchung.KeyAaus;
            _Buchungsparameter.KeyAgru = _Buchung.KeyAgru;
            _Buchungsparameter.Mandant = _Buchung.Mandant;
            _Buchungsparameter.Editor = _Buchung.Editor;
            _Buchungsparameter.EingangsDatum = _Buchung.EingangsDatum;
            _Buchungsparameter.LieferscheinNr = _Buchung.LieferscheinNr;
            _Buchungsparameter.RechnungsNr = _Buchung.RechnungsNr;
            _Buchungsparameter.Rechnungsdatum = _Buchung.Rechnungsdatum;
            // Stored as an int: true gives 1 and false gives 0.
            _Buchungsparameter.DjLieferschein = _Buchung.DruckeLieferschein ? 1 : 0;
            _Buchungsparameter.Beig = _Buchung.Beig;
            _Buchungsparameter.Valuta = _Buchung.Valuta;
            // WeMengeGroesserDispoMengeErlaubt takes the booking's DisposSindAbgeglichen flag
            // unchanged.
            _Buchungsparameter.WeMengeGroesserDispoMengeErlaubt = _Buchung.DisposSindAbgeglichen;
            _Buchungsparameter.Positionen =
                _WandlePositionen(_Buchung.Positionen);
        }

        private IList<IBuchungsparameterWareneingangPosition> _WandlePositionen(IEnumerable<IBuchungWareneingangPosition> positionen)
        {
            // ToList runs the mapping once, so the parameters hold a fixed list. Three positions
            // give three new parameter positions in the same order, and an empty sequence gives an
            // empty list. A null sequence makes Select throw ArgumentNullException.
            return positionen
                .Select(_ErstelleParameterPosition)
                .ToList();
        }

        private IBuchungsparameterWareneingangPosition _ErstelleParameterPosition(IBuchungWareneingangPosition position)
        {
            // Each call creates a new parameter position and copies fifteen fields one to one from
            // the booking position.
            return new BuchungsparameterWareneingangPosition()
            {
                KeyFili = position.KeyFili,
                PosRef = position.PosRef,
                Menge = position.Menge,
                EkNetto = position.EkNetto,
                EkBrutto = position.EkBrutto,
                VkAkt = position.VkAkt,
                VkSoll = position.VkSoll,
                EkKosten = position.EkKosten,
                BestNr = position.BestNr,
                KeyFiliBst = position.KeyFiliBst,
                LfdNr = position.LfdNr,
                KeyDadk = position.KeyDadk,
                KeyDadp = position.KeyDadp,
                KeyVert = position.KeyVert,
                KeyAkez = position.KeyAkez
            };
        }

        protected override void _ErweitereBuchungsergebnis()
        {
            if (_Buchungsergebnis == null)
            {
                // A new result starts with an empty FehlerObjekt, while an existing one keeps its
                // errors; the booking is attached in either case.
                _Buchungsergebnis = new BuchungsergebnisWareneingang {Buchungsfehler = new FehlerObjekt()};
            }

            _Buchungsergebnis.Buchung = _Buchung;
        }

        #endregion
    }
}
