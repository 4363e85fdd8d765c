/*
 * Books the cancellation of a goods receipt. _ErzeugeBuchungsparameter copies Mandant, Editor,
 * keys, BkorReferenz and person from the booking and passes the delivery-note flag as byte 1 or 0.
 * It also turns the booking's positions into a single Sortiment string through the
 * ISortimentsstringErsteller. InitialisiereBucher creates the executor from the database access,
 * and _ErweitereBuchungsergebnis ensures a result exists and links it to the booking.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using Implementationen.Buchungen;
using BackendArtikelverwaltung = ElvoNex.GlobaleDefinitionen.Artikelverwaltung;
namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherWareneingangStorno : BucherBasis<IBuchungWareneingangStorno, IBuchungsparameterWareneingangStorno, BuchungsergebnisWareneingangStorno, IAusfuehrerWareneingangStorno>
    {
        /// <summary>
        /// Builds the Sortiment string from the positions; each constructor sets it exactly once.
        /// </summary>
        private readonly BackendArtikelverwaltung.ISortimentsstringErsteller _SortimentsstringErsteller;
        
        public BucherWareneingangStorno(IBuchungWareneingangStorno buchung) : base(buchung)
        {
            // The one-argument constructor uses the default string builder.
            _SortimentsstringErsteller = new BackendArtikelverwaltung.SortimentsstringErsteller();
        }

        public BucherWareneingangStorno(IBuchungWareneingangStorno buchung, IBuchungsparameterWareneingangStorno buchungsparameter, IAusfuehrerWareneingangStorno spAusfuehrer, BackendArtikelverwaltung.ISortimentsstringErsteller sortimentsstringErsteller) : base(buchung, buchungsparameter, spAusfuehrer)
        {
            _SortimentsstringErsteller = sortimentsstringErsteller;
        }

        #region Overrides of BucherBasis<IBuchungWareneingangStorno,IBuchungsparameterWareneingangStorno,BuchungsergebnisWareneingangStorno,IAusfuehrerWareneingangStorno>

        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            // This replaces any executor given to the four-argument constructor.
            _SpAusfuehrer = new AusfuehrerWareneingangStorno(dbZugriff);
        }

        protected override void _ErzeugeBuchungsparameter()
        {
            // A parameter object supplied to the constructor is reused, and its fields are
            // overwritten one by one.
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterWareneingangStorno();
            }

            _Buchungsparameter.Mandant = _Buchung.Mandant;
            _Buchungsparameter.Editor = _Buchung.Editor;
            _Buchungsparameter.KeyAgru = _Buchung.KeyAgru;
            _Buchungsparameter.KeyAaus = _Buchung.KeyAaus;
            _Buchungsparameter.KeyFili = _Buchung.KeyFili;
            // The string is rebuilt on every call from the booking's current positions.
            _Buchungsparameter.Sortiment = _ErstelleSortimentsString();
            _Buchungsparameter.DjLieferschein = _Buchung.DruckeLieferschein ? (byte) 1 : (byte) 0;
            _Buchungsparameter.BkorReferenz = _Buchung.BkorReferenz;
            _Buchungsparameter.KeyPers = _Buchung.KeyPers;
        }

        private string _ErstelleSortimentsString()
        {
            return _SortimentsstringErsteller.Erstelle(_Buchung.Positionen);
        }

        protected override void _ErweitereBuchungsergebnis()
        {
            if (_Buchungsergebnis == null)
            {
                // New results start with an empty FehlerObjekt; the booking is attached whether
                // the result is new or already existed.
                _Buchungsergebnis = new BuchungsergebnisWareneingangStorno { Buchungsfehler = new FehlerObjekt() };
            }

            _Buchungsergebnis.Buchung = _Buchung;
        }

        #endregion
    }
}
