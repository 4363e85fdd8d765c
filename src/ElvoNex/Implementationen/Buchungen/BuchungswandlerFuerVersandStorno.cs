/*
 * Builds a BuchungTransfereingangStorno that cancels shipped delivery-note positions that still
 * have an open quantity. WandleFuer validates the arguments and stores them in fields that the
 * private steps read, so each call replaces the previous call's state. Kept positions are grouped
 * by lsbp_ls_artikel and lsbp_pos_ref. For each group, the summed open quantity, capped by the
 * configured Menge, is spread over the group's positions in list order. Unlike the receipt
 * variant, it works on lsbp_menge_offen and lowers that field on the caller's Lsbp objects.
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
    public class BuchungswandlerFuerVersandStorno : IBuchungswandlerFuerVersandStorno
    {
        private readonly IPcNameErsteller _PcNameErsteller;
        private ServerParameter _ServerParameter;
        private TrfsBuchnungsEinstellungen _Buchungseinstellungen;
        private IList<Lsbp> _Lieferscheine;
        /// <summary>
        /// Filtered subset set by _ErmittleGueltigeVersandspositionen; read by _ErstelleBuchung and
        /// the position steps, and stale until that method has run for the current call.
        /// </summary>
        private IList<Lsbp> _GueltigeLieferscheine;

        public BuchungswandlerFuerVersandStorno() : this(new PcNameErsteller())
        {
        }

        public BuchungswandlerFuerVersandStorno(IPcNameErsteller pcNameErsteller)
        {
            _PcNameErsteller = pcNameErsteller;
        }

        public BuchungTransfereingangStorno WandleFuer(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            _PruefeParameter(serverParameter, positionen, buchungsEinstellungen);

            // Empty input returns the empty booking directly; input with no valid position ends in
            // the same result inside _ErstelleBuchung.
            if (!positionen.Any())
            {
                return _ErstelleLeereBuchung();
            }

            return _ErstelleBuchung();
        }

        private void _PruefeParameter(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
            if (positionen == null)
            {
                throw new ArgumentNullException("positionen");
            }
            if (buchungsEinstellungen == null)
            {
                throw new ArgumentNullException("buchungsEinstellungen");
            }

            // Assigned only after every check passes, so a call that throws keeps the previous
            // call's values.
            _ServerParameter = serverParameter;
            _Buchungseinstellungen = buchungsEinstellungen;
            _Lieferscheine = positionen;
        }

        private BuchungTransfereingangStorno _ErstelleLeereBuchung()
        {
            // Carries parameters, the PC name built from the editor and the delivery-note print
            // default, with an empty position list rather than null.
            return new BuchungTransfereingangStorno
            {
                Parameter = _ServerParameter,
                PcName = _PcNameErsteller.Erstelle(_ServerParameter.Editor),
                DruckeLieferschein = _Buchungseinstellungen.DruckVorgabe.Lieferschein,
                Positionen = new List<BuchungTransfereingangPosition>()
            };
        }

        private BuchungTransfereingangStorno _ErstelleBuchung()
        {
            // Must come first because the emptiness check, Buchungsart and _ErstellePositionen all
            // read _GueltigeLieferscheine.
            _ErmittleGueltigeVersandspositionen();
            if (!_GueltigeLieferscheine.Any())
            {
                return _ErstelleLeereBuchung();
            }

            // Same header as the empty booking, plus Buchungsart taken from the first valid
            // position only.
            return new BuchungTransfereingangStorno
            {
                Parameter = _ServerParameter,
                PcName = _PcNameErsteller.Erstelle(_ServerParameter.Editor),
                DruckeLieferschein = _Buchungseinstellungen.DruckVorgabe.Lieferschein,
                Buchungsart = _GueltigeLieferscheine[0].BkorBuchart,
                Positionen = _ErstellePositionen()
            };
        }

        private void _ErmittleGueltigeVersandspositionen()
        {
            // Shipping rule: both quantity and open quantity must be positive. Example: menge 5
            // with offen 2 is kept, while offen 0 is dropped.
            _GueltigeLieferscheine =
                _Lieferscheine.Where(p => p.lsbp_menge > 0 && p.lsbp_menge_offen > 0).ToList();
        }

        private IList<BuchungTransfereingangPosition> _ErstellePositionen()
        {
            List<BuchungTransfereingangPosition> buchungspositionen = new List<BuchungTransfereingangPosition>();
            // Value equality of the anonymous key merges positions sharing delivery note and
            // position reference into one group.
            var keys = _GueltigeLieferscheine.Select(p => new { p.lsbp_ls_artikel, p.lsbp_pos_ref }).ToList().Distinct();

            foreach (var key in keys)
            {
                _ErstelleBuchungspositionen(key.lsbp_ls_artikel, key.lsbp_pos_ref, buchungspositionen);
            }

            return buchungspositionen;
        }

        private void _ErstelleBuchungspositionen(string lieferscheinNr, byte posRef, IList<BuchungTransfereingangPosition> buchungspositionen
            )
        {
            var lieferscheine = _ErmittleLieferscheineFuer(lieferscheinNr, posRef);
            // The group's sum of open quantities, not of quantities, is what gets distributed.
            int offeneMenge = _BerechneSummeDerOffenenMengenFuer(lieferscheine);
            int menge = _ErmittleVerteilbareBuchmenge(offeneMenge);
            _VerteileBuchungsmenge(lieferscheine, buchungspositionen, menge);
        }

        private IList<Lsbp> _ErmittleLieferscheineFuer(string lieferscheinNr, byte posRef)
        {
            return _GueltigeLieferscheine.Where(p => p.lsbp_ls_artikel == lieferscheinNr && p.lsbp_pos_ref == posRef).ToList();
        }

        private int _BerechneSummeDerOffenenMengenFuer(IEnumerable<Lsbp> liste)
        {
            return liste.Sum(p => p.lsbp_menge_offen);
        }

        private int _ErmittleVerteilbareBuchmenge(int offeneMenge)
        {
            // Example: open total 7 with Menge 3 books 3; Menge 0, a negative value or at least 7
            // books all 7.
            if (_Buchungseinstellungen.Menge > 0 && _Buchungseinstellungen.Menge < offeneMenge)
            {
                return _Buchungseinstellungen.Menge;
            }
            return offeneMenge;
        }

        private void _VerteileBuchungsmenge(IEnumerable<Lsbp> lieferscheine, IList<BuchungTransfereingangPosition> buchungspositionen, int menge)
        {
            int verteilbareBuchmenge = menge;
            foreach (var pos in lieferscheine)
            {
                if (verteilbareBuchmenge <= 0)
                {
                    break;
                }
                // Each position takes at most its own open quantity. Example: 3 over positions
                // with 2 and 4 open books 2 then 1, leaving 3 open on the second.
                int anteilBuchmenge = verteilbareBuchmenge >= pos.lsbp_menge_offen ? pos.lsbp_menge_offen : verteilbareBuchmenge;
                buchungspositionen.Add(_ErstelleBuchungspositionFuer(pos, _ServerParameter.Editor, anteilBuchmenge));
                // Writes back into the caller's objects, so a repeated call sees the lowered open
                // quantities.
                pos.lsbp_menge_offen -= anteilBuchmenge;
                verteilbareBuchmenge -= anteilBuchmenge;
            }
        }

        private BuchungTransfereingangPosition _ErstelleBuchungspositionFuer(Lsbp pos, short benutzer, int buchmenge
            )
        {
            return new BuchungTransfereingangPosition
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
        }

        private DateTime _ErmittleBuchungsdatum()
        {
            // DateTime.MinValue means unset, in which case the current time is read separately for
            // each position.
            if (_Buchungseinstellungen.Buchungsdatum > DateTime.MinValue)
            {
                return _Buchungseinstellungen.Buchungsdatum;
            }

            return DatumsBereitsteller.Jetzt();
        }
    }
}
