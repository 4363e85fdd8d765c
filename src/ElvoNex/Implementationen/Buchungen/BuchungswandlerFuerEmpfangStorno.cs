/*
 * Turns a list of delivery-note positions into a receipt cancellation booking of the caller's
 * chosen type T. WandleFuer checks the arguments and stores them in instance fields, and the
 * private steps read those fields rather than taking parameters, so each call overwrites the
 * previous call's state. Positions that have a quantity but no open quantity are kept and grouped
 * by lsbp_ls_artikel and lsbp_pos_ref. Each group's total quantity, capped by the configured
 * Menge, is spread over that group's positions in list order, which lowers lsbp_menge on the
 * caller's Lsbp objects.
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
    public partial class BuchungswandlerFuerEmpfangStorno : IBuchungswandlerFuerEmpfangStorno
    {
        private readonly IPcNameErsteller _PcNameErsteller;
        protected ServerParameter _ServerParameter;
        protected TrfsBuchnungsEinstellungen _Buchungseinstellungen;
        /// <summary>
        /// Unfiltered input as passed to WandleFuer; _GueltigeLieferscheine holds the filtered
        /// subset and is only current after _ErmittleGueltigeEmpfangspositionen has run for this
        /// call.
        /// </summary>
        protected IList<Lsbp> _Lieferscheine;
        protected IList<Lsbp> _GueltigeLieferscheine;

        public BuchungswandlerFuerEmpfangStorno() : this(new PcNameErsteller())
        {
        }

        public BuchungswandlerFuerEmpfangStorno(IPcNameErsteller pcNameErsteller)
        {
            _PcNameErsteller = pcNameErsteller;
        }

        public T WandleFuer<T>(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen)
            where T : class, IBuchungTransfereingangStorno
        {
            _PruefeParameter(serverParameter, positionen, buchungsEinstellungen);

            // Empty input skips filtering and yields the same empty booking as input in which no
            // position passes the filter.
            if (!positionen.Any())
            {
                return _ErstelleLeereBuchung<T>();
            }

            return _ErstelleBuchung<T>();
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

            // The fields are assigned only after all three checks pass, so a call that throws
            // leaves the previous call's values in place.
            _ServerParameter = serverParameter;
            _Buchungseinstellungen = buchungsEinstellungen;
            _Lieferscheine = positionen;
        }

        protected T _ErstelleBuchung<T>()
            where T : class, IBuchungTransfereingangStorno
        {
            // Must run first, because the check and steps below all read _GueltigeLieferscheine;
            // without it they would see null or a previous call's list.
            _ErmittleGueltigeEmpfangspositionen();
            if (!_GueltigeLieferscheine.Any())
            {
                return _ErstelleLeereBuchung<T>();
            }

            T buchung = _ErstelleLeereBuchung<T>();
            _TrageBuchungsartEinFuer(buchung);
            buchung.Positionen = _ErstellePositionen();
            return buchung;
        }

        private void _TrageBuchungsartEinFuer<T>(T buchung)
        {
            var empfang = buchung as IBuchungTransfereingangStorno;
            if (empfang == null)
            {
                return;
            }
            // The booking type comes from the first valid position alone; BkorBuchart of the other
            // positions is not consulted.
            empfang.Buchungsart = _GueltigeLieferscheine[0].BkorBuchart;
        }

        protected void _ErmittleGueltigeEmpfangspositionen()
        {
            // Receipt rule: keep positions with a positive quantity whose open quantity is exactly
            // zero. Example: menge 5 with offen 0 is kept, while menge 5 with offen 2, or menge 0,
            // is dropped.
            _GueltigeLieferscheine =
                _Lieferscheine.Where(p => p.lsbp_menge > 0 && p.lsbp_menge_offen == 0).ToList();
        }

        private IList<BuchungTransfereingangPosition> _ErstellePositionen()
        {
            List<BuchungTransfereingangPosition> buchungspositionen = new List<BuchungTransfereingangPosition>();
            // Distinct compares the anonymous type by value, so positions sharing delivery note
            // and position reference produce one key and are booked together in one pass.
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
            int gesamtsMenge = _BerechneGesamtsmengeDerEmpfangspositionen(lieferscheine);
            var menge = _ErmittleVerteilbareBuchmenge(gesamtsMenge);
            _VerteileBuchungsmenge(lieferscheine, buchungspositionen, menge);
        }

        private IList<Lsbp> _ErmittleLieferscheineFuer(string lieferscheinNr, byte posRef)
        {
            return _GueltigeLieferscheine.Where(p => p.lsbp_ls_artikel == lieferscheinNr && p.lsbp_pos_ref == posRef).ToList();
        }

        private int _BerechneGesamtsmengeDerEmpfangspositionen(IEnumerable<Lsbp> liste)
        {
            return liste.Sum(p => p.lsbp_menge);
        }

        private int _ErmittleVerteilbareBuchmenge(int gesamtsMenge)
        {
            // A positive configured Menge below the group total caps the booking; zero, a negative
            // value or one at or above the total books everything. Example: total 10 with Menge 4
            // gives 4, with Menge 0 or 12 gives 10.
            if (_Buchungseinstellungen.Menge > 0 && _Buchungseinstellungen.Menge < gesamtsMenge)
            {
                return _Buchungseinstellungen.Menge;
            }
            return gesamtsMenge;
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
                // Each position takes at most its own quantity. Example: 4 over positions holding
                // 3 and 5 books 3 then 1, leaves the second at 4 and ends the loop.
                int anteilBuchmenge = verteilbareBuchmenge >= pos.lsbp_menge ? pos.lsbp_menge : verteilbareBuchmenge;
                buchungspositionen.Add(_ErstelleBuchungspositionFuer(pos, _ServerParameter.Editor, anteilBuchmenge));
                // This changes the caller's Lsbp objects, so converting the same list again starts
                // from the reduced quantities.
                pos.lsbp_menge -= anteilBuchmenge;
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
            // DateTime.MinValue counts as unset and falls back to the current time, read anew for
            // each position.
            if (_Buchungseinstellungen.Buchungsdatum > DateTime.MinValue)
            {
                return _Buchungseinstellungen.Buchungsdatum;
            }

            return DatumsBereitsteller.Jetzt();
        }
    }
}
