/*
 * Turns delivery-note lines (Lsbp) into one transfer-receipt booking. WandleFuer checks its
 * arguments and stores them in fields. It keeps only lines whose quantity and open quantity are
 * both positive, groups them by delivery-note number and position reference, and spreads a
 * bookable quantity over each group's lines in list order. The fields are overwritten on every
 * call, so the private helpers only work after _PruefeParameter has run in the same WandleFuer
 * call. Booked quantities are also subtracted from the lines' open quantity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Tools.Basis;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class TransfereingangBuchungswandler : ITransfereingangBuchungswandler
    {
        #region properties

        /// <summary>
        /// Builds the PC name written into every booking from the server parameter's editor.
        /// </summary>
        private readonly IPcNameErsteller _PcNameErsteller;
        private ServerParameter _ServerParameter;
        private TrfsBuchnungsEinstellungen _Buchungseinstellungen;
        /// <summary>
        /// Holds all lines passed to the current WandleFuer call.
        /// </summary>
        private IList<Lsbp> _Lieferscheine;
        /// <summary>
        /// Holds the subset left by _ErmittleGueltigeVersandspositionen; every later step reads
        /// this list instead of _Lieferscheine.
        /// </summary>
        private IList<Lsbp> _GueltigeLieferscheine;

        #endregion

        #region constructors

        /// <summary>
        /// The parameterless constructor falls back to a new PcNameErsteller.
        /// </summary>
        public TransfereingangBuchungswandler()
            : this(new PcNameErsteller())
        {
        }

        public TransfereingangBuchungswandler(IPcNameErsteller pcNameErsteller)
        {
            _PcNameErsteller = pcNameErsteller;
        }

        #endregion

        #region methods

        public BuchungTransfereingang WandleFuer(ServerParameter serverParameter, IList<Lsbp> positionen,
            TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            // Must run first: it throws ArgumentNullException for any null argument and fills the
            // fields that both booking builders read.
            _PruefeParameter(serverParameter, positionen, buchungsEinstellungen);
            // An empty input list yields a booking with no positions rather than an error.
            if (!positionen.Any())
            {
                return _ErstelleLeereBuchung();
            }
            return _ErstelleBuchung();
        }

        private void _PruefeParameter(ServerParameter serverParameter, IList<Lsbp> positionen,
            TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException(nameof(serverParameter));
            }
            if (positionen == null)
            {
                throw new ArgumentNullException(nameof(positionen));
            }
            if (buchungsEinstellungen == null)
            {
                throw new ArgumentNullException(nameof(buchungsEinstellungen));
            }
            _ServerParameter = serverParameter;
            _Buchungseinstellungen = buchungsEinstellungen;
            _Lieferscheine = positionen;
        }

        private BuchungTransfereingang _ErstelleLeereBuchung()
        {
            var buchung = new BuchungTransfereingang
            {
                Parameter = _ServerParameter,
                PcName = _PcNameErsteller.Erstelle(_ServerParameter.Editor),
                DruckeLieferschein = _Buchungseinstellungen.DruckVorgabe.Lieferschein,
                Positionen = new List<BuchungTransfereingangPosition>()
            };
            return buchung;
        }

        private BuchungTransfereingang _ErstelleBuchung()
        {
            _ErmittleGueltigeVersandspositionen();
            // If every line was filtered out (for example, all open quantities are 0), the result
            // matches the empty-input case.
            if (!_GueltigeLieferscheine.Any())
            {
                return _ErstelleLeereBuchung();
            }
            var buchung = new BuchungTransfereingang
            {
                Parameter = _ServerParameter,
                PcName = _PcNameErsteller.Erstelle(_ServerParameter.Editor),
                DruckeLieferschein = _Buchungseinstellungen.DruckVorgabe.Lieferschein,
                Positionen = _ErstellePositionen()
            };
            return buchung;
        }

        private void _ErmittleGueltigeVersandspositionen()
        {
            // Drops lines whose lsbp_menge or lsbp_menge_offen is zero or below. ToList
            // materialises the filter once, so later queries do not re-run it after open
            // quantities have been reduced.
            _GueltigeLieferscheine =
                _Lieferscheine.Where(p => p.lsbp_menge > 0 && p.lsbp_menge_offen > 0).ToList();
        }

        private IList<BuchungTransfereingangPosition> _ErstellePositionen()
        {
            var buchungspositionen = new List<BuchungTransfereingangPosition>();
            // The anonymous type compares by value, so Distinct yields one key per delivery-note
            // number and position reference, in order of first appearance; each key becomes one
            // distribution run.
            var keys = _GueltigeLieferscheine.Select(p => new { p.lsbp_ls_artikel, p.lsbp_pos_ref }).Distinct().ToList();
            foreach (var key in keys)
            {
                _ErstelleBuchungspositionen(key.lsbp_ls_artikel, key.lsbp_pos_ref, buchungspositionen);
            }
            return buchungspositionen;
        }

        private void _ErstelleBuchungspositionen(string lieferscheinNr, byte posRef,
            IList<BuchungTransfereingangPosition> buchungspositionen)
        {
            IList<Lsbp> lieferscheine = _ErmittleLieferscheineFuer(lieferscheinNr, posRef);
            // The bookable total of a group is the sum of its open quantities; open 3 and 4 give
            // 7.
            int gesamtsMenge = _BerechneGesamtsmengeDerVersandspositionen(lieferscheine);
            int buchungsmenge = _ErmittleVerteilbareBuchmenge(gesamtsMenge);
            _VerteileBuchungsmenge(lieferscheine, buchungspositionen, buchungsmenge);
        }

        private IList<Lsbp> _ErmittleLieferscheineFuer(string lieferscheinNr, byte posRef)
        {
            return _GueltigeLieferscheine.Where(p => p.lsbp_ls_artikel == lieferscheinNr && p.lsbp_pos_ref == posRef).ToList();
        }

        private int _BerechneGesamtsmengeDerVersandspositionen(IEnumerable<Lsbp> liste)
        {
            return liste.Sum(p => p.lsbp_menge_offen);
        }

        /// <summary>
        /// The configured Menge caps each group separately, not the booking as a whole, and a value
        /// of zero or less, or one at least the group total, means book everything. With a total of
        /// 7, Menge 5 gives 5, while Menge 0 or 9 gives 7.
        /// </summary>
        private int _ErmittleVerteilbareBuchmenge(int gesamtsMenge)
        {
            if ((_Buchungseinstellungen.Menge <= 0) || (_Buchungseinstellungen.Menge >= gesamtsMenge))
            {
                return gesamtsMenge;
            }
            return _Buchungseinstellungen.Menge;
        }

        /// <summary>
        /// Fills lines in list order, each up to its open quantity, until the quantity is used up.
        /// For example, 5 spread over open 3 and 4 gives positions of 3 and 2 and leaves open
        /// quantities of 0 and 2. Lines reached after the quantity runs out get no position.
        /// </summary>
        private void _VerteileBuchungsmenge(IEnumerable<Lsbp> lieferscheine,
            IList<BuchungTransfereingangPosition> buchungspositionen,
            int menge)
        {
            int verbleibendeMenge = menge;
            foreach (Lsbp pos in lieferscheine)
            {
                if (verbleibendeMenge <= 0)
                {
                    break;
                }
                int buchmenge = verbleibendeMenge >= pos.lsbp_menge_offen ? pos.lsbp_menge_offen : verbleibendeMenge;
                buchungspositionen.Add(_ErstelleBuchungspositionFuer(pos, _ServerParameter.Editor, buchmenge));
                // Lowers the open quantity on the line objects the caller passed in by the amount
                // just booked.
                pos.lsbp_menge_offen -= buchmenge;
                verbleibendeMenge -= buchmenge;
            }
        }

        /// <summary>
        /// Copies keys, branches, delivery-note reference and the bkor numbers from the line;
        /// benutzer is the server parameter's editor.
        /// </summary>
        private BuchungTransfereingangPosition _ErstelleBuchungspositionFuer(Lsbp pos, short benutzer, int buchmenge)
        {
            var buchungsPos = new BuchungTransfereingangPosition
            {
                KeyAgru = pos.lsbp_key_agru,
                KeyAaus = pos.lsbp_key_aaus,
                VonKeyFiliale = pos.lsbp_key_fili_von,
                AnKeyFiliale = pos.lsbp_key_fili_an,
                ArtikelLieferscheinnummer = pos.lsbp_ls_artikel,
                PosRef = pos.lsbp_pos_ref,
                BkorNummer = pos.lsbp_bkor_nummer,
                BkorBeBwNr = pos.BkorBebwNr,
                Menge = buchmenge,
                KeyPers = benutzer,
                Buchungsdatum = _ErmittleBuchungsdatum()
            };
            return buchungsPos;
        }

        private DateTime _ErmittleBuchungsdatum()
        {
            // A configured date later than DateTime.MinValue wins; otherwise the current time from
            // DatumsBereitsteller is used, taken anew for every position.
            if (_Buchungseinstellungen.Buchungsdatum > DateTime.MinValue)
            {
                return _Buchungseinstellungen.Buchungsdatum;
            }
            return DatumsBereitsteller.Jetzt();
        }

        #endregion
    }
}
