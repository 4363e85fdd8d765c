/*
 * Prepares a DispoMinus booking whose positions may belong to several order numbers.
 * _ErzeugeBuchungsparameter copies the header fields and the positions into the parameter object.
 * After the booking, _FuehreAbschlussarbeitenAus updates the edit date of each order header
 * involved through IBkopMapper. InitialisiereBucher gives the same database access to both the
 * executor and that mapper.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Der Bucher nimmt die gemappten Parameter entgegen und ruft die Datenbankprozedur auf.
    /// </summary>
    public class BucherDispoMinus : global::Implementationen.Buchungen.BucherBasis<IBuchungDispoMinus, IBuchungsparameterDispoMinus, BuchungsergebnisDispoMinus, IAusfuehrerDispoMinus>
    {
        /// <summary>
        /// Used only in the closing step. It is created, or injected, in every constructor and
        /// initialised in InitialisiereBucher.
        /// </summary>
        private readonly IBkopMapper _BkopMapper;

        public BucherDispoMinus(IBuchungDispoMinus buchung)
            : base(buchung)
        {
            _BkopMapper = new BkopMapper();
        }

        /// <summary>
        /// This overload takes the concrete BkopMapper type, while the four-argument one accepts
        /// any IBkopMapper.
        /// </summary>
        public BucherDispoMinus(IBuchungDispoMinus buchung, BkopMapper bkopMapper)
            : base(buchung)
        {
            _BkopMapper = bkopMapper;
        }

        public BucherDispoMinus(IBuchungDispoMinus buchung, IBuchungsparameterDispoMinus buchungsparameter, IAusfuehrerDispoMinus spAusfuehrer, IBkopMapper bkopMapper)
            : base(buchung, buchungsparameter, spAusfuehrer)
        {
            _BkopMapper = bkopMapper;
        }

        #region IBucher

        /// <summary>
        /// The mapper is initialised here, together with the executor, so that the later EditDat
        /// updates use the same database access.
        /// </summary>
        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            _SpAusfuehrer = new AusfuehrerDispoMinus(dbZugriff);
            _BkopMapper.InitialisiereMapper(dbZugriff);
        }

        #endregion

        /// <summary>
        /// Aktualisieren Bestellkopf - wegen Editdat - Reporting
        /// </summary>
        protected override void _FuehreAbschlussarbeitenAus()
        {
            // The ServerParameter of the booking is passed to each update call.
            ServerParameter serverParameter = _Buchung.Parameter;
            // Groups positions by Bestellnummer so that each order number is updated only once.
            // For example, positions with numbers 7, 7 and 9 give two calls, one for 7 and one for
            // 9. No positions means no calls.
            var bestellnummernInBuchung = from position in _Buchung.Positionen
                                          group position by position.Bestellnummer into positionenJeBestellnummer
                                          select positionenJeBestellnummer;

            foreach (var gruppenelement in bestellnummernInBuchung)
            {
                _BkopMapper.AktualisiereEditDatFuerBestNr(serverParameter, gruppenelement.Key);
            }
        }

        protected override void _ErzeugeBuchungsparameter()
        {
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterDispoMinus();
            }
            _Buchungsparameter.KeyAgru = _Buchung.KeyAgru;
            _Buchungsparameter.KeyAaus = _Buchung.KeyAaus;
            _Buchungsparameter.KeyFili = _Buchung.KeyFili;
            _Buchungsparameter.Memo = _Buchung.Memo;
            _Buchungsparameter.Buchungsdatum = _Buchung.Buchungsdatum;
            _Buchungsparameter.Laptopimport = false;//Entfällt damit alle Lieferscheine gedruckt werden
            _Buchungsparameter.FsName = _Buchung.FsName;
            _Buchungsparameter.FsNummer = _Buchung.FsNummer;
            _Buchungsparameter.FsAnzahl = _Buchung.FsAnzahl;
            _Buchungsparameter.FsEan = _Buchung.FsEan;
            _Buchungsparameter.Positionen = _WandlePositionen(_Buchung.Positionen);
        }

        /// <summary>
        /// Maps each position into a new parameter position and fixes the result as a list with
        /// ToList. An empty input gives an empty list.
        /// </summary>
        private IList<IBuchungsparameterDispoMinusPosition> _WandlePositionen(IEnumerable<IBuchungDispoMinusPosition> positionen)
        {
            return positionen.Select(_ErstelleParameterPosition).ToList();
        }

        /// <summary>
        /// Copies five fields one to one, including Bestellnummer, which the closing step later
        /// groups by.
        /// </summary>
        private IBuchungsparameterDispoMinusPosition _ErstelleParameterPosition(IBuchungDispoMinusPosition position)
        {
            return new BuchungsparameterDispoMinusPosition
            {
                PosRef = position.PosRef,
                Menge = position.Menge,
                Bestellnummer = position.Bestellnummer,
                LaufendeNummer = position.LaufendeNummer,
                Referenz = position.Referenz
            };
        }
    }
}
