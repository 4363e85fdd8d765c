/*
 * Updates stored article prices after goods-receipt bookings. Bookings are grouped by KeyAgru. For
 * each distinct value the prices are loaded, and the distinct order and line numbers of that
 * article's positions are turned into a filter. The matching order lines are then fetched, and
 * IAnbPreisaktualisierungDurchfuehrer recomputes the prices from them. Each loaded price set with
 * at least one price is collected and later saved in its own database transaction, with all errors
 * gathered into one FehlerObjekt. Each step reads instance fields filled by the step before it, so
 * the private steps only work in the order Aktualisiere calls them.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ElvoNex.Implementationen.Buchungen
{
    public class AnbPreisAktualisierer: IAnbPreisAktualisierer
    {
        /// <summary>
        /// The session factory of this instance.
        /// </summary>
        private readonly IDbSessionFactory _DbSessionFactory;
        private readonly IArtikelpreiseService _ArtikelpreiseService;
        private readonly IAnbPreisaktualisierungDurchfuehrer _AnbPreisaktualisierungDurchfuehrer;
        private readonly IBpagService _BpagService;
        /// <summary>
        /// State of the current run, reset by _Initialisiere at the start of each Aktualisiere
        /// call. The steps share it, so one instance carries one run at a time.
        /// </summary>
        private IList<BuchungWareneingangPosition> _BuchungsListe;
        private IEnumerable<BuchungWareneingang> _ArtikelBuchungen;
        private List<Filterkriterium> _BestellungenFilter;
        private ObservableCollection<Bpag> _BpagListe;
        private IList<BuchungWareneingang> _WeBuchungen;
        private Artikelpreise _Artikelpreise;
        private ServerParameter _Parameter;
        private IList<int> _KeyAgruListe;
        private IList<Artikelpreise> _ArtikelpreiseListe;

        /// <summary>
        /// Builds the default session factory and the default service implementations.
        /// </summary>
        public AnbPreisAktualisierer()
            : this(new DbSessionFactory(),
                            new ArtikelpreiseImplementation(),
                            new BpagImplementation(),
                            new AnbPreisaktualisierungDurchfuehrer())
        { }

        /// <summary>
        /// Each call opens a new session from the factory.
        /// </summary>
        private readonly System.Func<IDbSession> _DbSession;

        public AnbPreisAktualisierer(IDbSessionFactory factory,
                                     IArtikelpreiseService artikelpreiseService,
                                     IBpagService bpagService,
                                     IAnbPreisaktualisierungDurchfuehrer anbPreisaktualisierungDurchfuehrer)
        {
            _DbSessionFactory = factory;
            _DbSession = () => _DbSessionFactory.CreateSession();
            _ArtikelpreiseService = artikelpreiseService;
            _BpagService = bpagService;
            _AnbPreisaktualisierungDurchfuehrer = anbPreisaktualisierungDurchfuehrer;
        }

        public FehlerObjekt Aktualisiere(IList<BuchungWareneingang> weBuchungen)
        {
            _Initialisiere(weBuchungen);
            // _KeyAgruListe stays null when no booking is passed, and then nothing is saved, also
            // after an earlier run on the same instance.
            if (_KeyAgruListe == null)
            {
                return new FehlerObjekt();
            }
            _AktualisiereArtikelpreise();
            return _SpeichereArtikelpreiseInTransaktion();
        }

        private void _Initialisiere(IList<BuchungWareneingang> weBuchungen)
        {
            _KeyAgruListe = null;
            if (weBuchungen == null || weBuchungen.Count == 0)
            {
                return;
            }
            // Only the first booking's Parameter is checked, and it is then used for every load,
            // fetch and save of the run.
            if (weBuchungen[0].Parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            _Parameter = weBuchungen[0].Parameter;
            _WeBuchungen = weBuchungen;
            // One entry per distinct KeyAgru, so bookings with 5, 5 and 9 give [5, 9].
            _KeyAgruListe = weBuchungen.Select(x => x.KeyAgru).Distinct().ToList();
            _BuchungsListe = new List<BuchungWareneingangPosition>();
            _ArtikelpreiseListe = new List<Artikelpreise>();
            _Artikelpreise = null;
        }

        private void _AktualisiereArtikelpreise()
        {
            foreach (var keyAgru in _KeyAgruListe)
            {
                _LadeUndAktualisiereArtikelpreise(keyAgru);
            }
        }

        private void _LadeUndAktualisiereArtikelpreise(int keyAgru)
        {
            _LadeArtikelpreise(keyAgru);
            // Articles without loaded prices are skipped and nothing is saved for them.
            if (_Artikelpreise == null || _Artikelpreise.Preise.Count == 0)
            {
                return;
            }
            _ErmittleWeBuchungenProArtikel(keyAgru);
            _ErzeugeBuchungsListe();
            _HoleBestellungenUndAktualisiereArtikelpreise();
            // This runs even when no order lines came back, and in that case the loaded prices are
            // saved unchanged.
            _FuegeArtikelpreiseInArtikelpreisListeEin();
        }

        private void _LadeArtikelpreise(int keyAgru)
        {
            _Artikelpreise = _ArtikelpreiseService.LadeArtikelpreise(_Parameter, keyAgru, 1);
        }

        private void _ErmittleWeBuchungenProArtikel(int keyAgru)
        {
            // Deferred query over _WeBuchungen. It is enumerated right away in
            // _ErzeugeBuchungsListe for the same article.
            _ArtikelBuchungen = _WeBuchungen.Where(x => x.KeyAgru == keyAgru);
        }

        private void _ErzeugeBuchungsListe()
        {
            // Cleared per article so the positions of the previous article do not enter this
            // article's filter.
            _BuchungsListe.Clear();
            foreach (var weBuchung in _ArtikelBuchungen)
            {
                _ErstelleListeFuer(weBuchung);
            }
        }

        private void _ErstelleListeFuer(BuchungWareneingang buchung)
        {
            foreach (var position in buchung.Positionen)
            {
                _FuegePositionswerteInListeEin(position);
            }
        }

        private void _FuegePositionswerteInListeEin(BuchungWareneingangPosition position)
        {
            if (_BuchungsListe.Any(x => x.BestNr == position.BestNr && x.LfdNr == position.LfdNr))
            {
                return;
            }
            // Only order and line number are copied, since the filter uses nothing else.
            _BuchungsListe.Add(new BuchungWareneingangPosition { BestNr = position.BestNr, LfdNr = position.LfdNr });
        }

        private void _HoleBestellungenUndAktualisiereArtikelpreise()
        {
            _ErstelleFilter();
            _HoleBestellungen();
            // With no result from the Bpag service the prices stay as loaded.
            if (_BpagListe == null)
            {
                return;
            }
            // The recomputed prices replace the whole Preise collection of the loaded article
            // prices.
            _Artikelpreise.Preise = new ObservableCollection<PreisPosition>(_AnbPreisaktualisierungDurchfuehrer.Aktualisiere(_Parameter, _Artikelpreise.Preise, _BpagListe));
        }

        private void _ErstelleFilter()
        {
            // A new list per article, holding one Oder group per order line.
            _BestellungenFilter = new List<Filterkriterium>();
            foreach (var item in _BuchungsListe)
            {
                _ErstelleFilterFuerBestellungen(item);
            }
        }

        private void _ErstelleFilterFuerBestellungen(BuchungWareneingangPosition bestellPosition)
        {
            var filterkriterien = _Filterkriterien(bestellPosition.BestNr, bestellPosition.LfdNr);
            _BestellungenFilter.Add(new Filterkriterium { FilterListe = filterkriterien, Filtertyp = Filtertyp.Oder });
        }

        private List<Filterkriterium> _Filterkriterien(int bestNr, int lfdNr)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    // Both fields must match inside one group, so each group stands for one order
                    // line.
                    Filtertyp = Filtertyp.Und,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "bpag_bestnr",
                    Wert = bestNr
                },
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Und,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "bpag_lfd_nr",
                    Wert = lfdNr
                }
            };
        }

        private void _HoleBestellungen()
        {
            _BpagListe = _BpagService.HoleAlleFuerFilter(_Parameter, _BestellungenFilter);
        }

        private void _FuegeArtikelpreiseInArtikelpreisListeEin()
        {
            _ArtikelpreiseListe.Add(_Artikelpreise);
        }

        private FehlerObjekt _SpeichereArtikelpreiseInTransaktion()
        {
            var fehlerErgebnis = new FehlerObjekt();
            // Each price set gets its own session and transaction. A failing save does not stop
            // the loop: its errors are added and the next set is still saved.
            foreach (var artikelPreise in _ArtikelpreiseListe)
            {
                fehlerErgebnis.AddRange(_DbSession().FuehreInTransaktionAus(dbZugriff=> _SpeichereArtikelpreise(artikelPreise, dbZugriff)));
            }
            return fehlerErgebnis;
        }

        private FehlerObjekt _SpeichereArtikelpreise(Artikelpreise artikelpreise, IDbZugriff dbZugriff)
        {
            // The service is given the transaction's database access before Speichere, so the save
            // uses that access.
            _ArtikelpreiseService.InitialisiereImplementation(dbZugriff);
            return _ArtikelpreiseService.Speichere(_Parameter, artikelpreise);
        }
    }
}
