/*
 * Prepares a DispoPlus booking for a single order number with its positions. Before the fields are
 * copied, an IBparMapper may first create a position for the booking when LfdNr is -1. Several
 * keys and flags are then fixed in the parameter object whatever the booking holds. After the
 * booking, IBkopMapper updates the edit date of the order header. InitialisiereBucher gives the
 * same database access to the executor and both mappers.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class BucherDispoPlus : global::Implementationen.Buchungen.BucherBasis<IBuchungDispoPlus, IBuchungsparameterDispoPlus, BuchungsergebnisDispoPlus, IAusfuehrerDispoPlus>
    {
        /// <summary>
        /// Both mappers are initialised only in InitialisiereBucher, which therefore has to run
        /// before parameters are built or the closing step runs.
        /// </summary>
        private readonly IBkopMapper _BkopMapper;
        private readonly IBparMapper _BparMapper;

        public BucherDispoPlus(IBuchungDispoPlus buchung)
            : base(buchung)
        {
            // When no mappers are passed in, both come from
            // DatenMapperFabrikImplementationenBuchungen.
            _BkopMapper = DatenMapperFabrikImplementationenBuchungen.Erzeuge<IBkopMapper>();
            _BparMapper = DatenMapperFabrikImplementationenBuchungen.Erzeuge<IBparMapper>();
        }

        public BucherDispoPlus(IBuchungDispoPlus buchung, IBkopMapper bkopMapper, IBparMapper bparMapper)
            : base(buchung)
        {
            _BkopMapper = bkopMapper;
            _BparMapper = bparMapper;
        }

        public BucherDispoPlus(IBuchungDispoPlus buchung, IBuchungsparameterDispoPlus buchungsparameter, IAusfuehrerDispoPlus spAusfuehrer, IBkopMapper bkopMapper, IBparMapper bparMapper)
            : base(buchung, buchungsparameter, spAusfuehrer)
        {
            _BkopMapper = bkopMapper;
            _BparMapper = bparMapper;
        }

        #region IBucher

        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            _SpAusfuehrer = new AusfuehrerDispoPlus(dbZugriff);
            _BkopMapper.InitialisiereMapper(dbZugriff);
            _BparMapper.InitialisiereMapper(dbZugriff);
        }

        #endregion

        /// <summary>
        /// Unlike the multi-order case, only the single Bestellnummer from the booking header is
        /// updated.
        /// </summary>
        protected override void _FuehreAbschlussarbeitenAus()
        {
            ServerParameter serverParameter = _Buchung.Parameter;

            _BkopMapper.AktualisiereEditDatFuerBestNr(serverParameter, _Buchung.Bestellnummer);
        }

        protected override void _ErzeugeBuchungsparameter()
        {
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterDispoPlus();
            }
            // Runs before the copies below, so any change ErzeugePositionFuer makes to the
            // booking, such as to LfdNr, is already in place when the fields are read.
            _BereiteBuchungVor();
            _Buchungsparameter.KeyAgru = _Buchung.KeyAgru;
            _Buchungsparameter.KeyAaus = _Buchung.KeyAaus;
            // KeyLief, KeyWgru, KeyFarbe, KeyHerst and KeySaison are always sent as null, and
            // Saisonkurs and Laptopimport as false, whatever the booking holds.
            _Buchungsparameter.KeyLief = null;
            // Only the date part is passed, so any time of day in Liefertermin becomes midnight of
            // the same day.
            _Buchungsparameter.Liefertermin = _Buchung.Liefertermin.Date;
            _Buchungsparameter.Bestellnummer = _Buchung.Bestellnummer;
            _Buchungsparameter.LfdNr = _Buchung.LfdNr;
            _Buchungsparameter.KeyWgru = null;
            _Buchungsparameter.KeyFarbe = null;
            _Buchungsparameter.KeyHerst = null;
            _Buchungsparameter.KeySaison = null;
            // The flag is turned into a byte: true gives 1 and false gives 0.
            _Buchungsparameter.Lieferschein = _Buchung.DruckeLieferschein ? (byte)1 : (byte)0;
            _Buchungsparameter.Waehrung = _Buchung.Waehrung;
            _Buchungsparameter.Saisonkurs = false;
            // The booking date is taken from the current time via DatumsBereitsteller, not from
            // the booking.
            _Buchungsparameter.Buchungsdatum = DatumsBereitsteller.Jetzt();
            _Buchungsparameter.Laptopimport = false;//Entfällt damit alle Lieferscheine gedruckt werden
            _Buchungsparameter.Katalognummer = _Buchung.Katalognummer;
            _Buchungsparameter.Positionen = _WandlePositionen(_Buchung.Positionen);
            _Buchungsparameter.KeyVert = _Buchung.KeyVert;
        }

        private void _BereiteBuchungVor()
        {
            // A LfdNr of -1 is the only case in which a position is created first. Any other value
            // goes through unchanged.
            if (_Buchung.LfdNr == -1)
            {
                _BparMapper.ErzeugePositionFuer(_Buchung);
            }
        }

        /// <summary>
        /// Maps every position and materialises the result with ToList. An empty input gives an
        /// empty list.
        /// </summary>
        private IList<IBuchungsparameterDispoPlusPosition> _WandlePositionen(IEnumerable<IBuchungDispoPlusPosition> positionen)
        {
            return positionen.Select(_ErstelleParameterPosition).ToList();
        }

        /// <summary>
        /// Copies twenty fields per position one to one, without converting or checking them.
        /// </summary>
        private IBuchungsparameterDispoPlusPosition _ErstelleParameterPosition(IBuchungDispoPlusPosition position)
        {
            return new BuchungsparameterDispoPlusPosition
            {
                KeyFili = position.KeyFili,
                PosRef = position.PosRef,
                Menge = position.Menge,
                EkLief = position.EkLief,
                Kurs = position.Kurs,
                EkBrutto = position.EkBrutto,
                EkKosten = position.EkKosten,
                EkNetto = position.EkNetto,
                VkAktBrutto = position.VkAktBrutto,
                VkSollBrutto = position.VkSollBrutto,
                FsName = position.FsName,
                FsAnzahl = position.FsAnzahl,
                FsMenge = position.FsMenge,
                FsBez = position.FsBez,
                FsEan = position.FsEan,
                Referenz = position.Referenz,
                KeyFiliLieferung = position.KeyFiliLieferung,
                KeyPrak = position.KeyPrak,
                KeyAkez = position.KeyAkez,
                Valuta = position.Valuta
            };
        }
    }
}
