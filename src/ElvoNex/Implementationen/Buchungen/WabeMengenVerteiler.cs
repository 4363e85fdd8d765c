/*
 * Splits incoming goods-receipt positions among branches and turns the result into goods movements
 * (Wabe). Verteile first loads the distribution records, the branches and four options. For each
 * position it takes the target branches from a manual size-based entry or from the distribution's
 * comma-separated branch keys. It then hands out units one at a time, round-robin, until every
 * bookable branch holds the configured minimum, counting stock it already has. After that any rest
 * goes to the central warehouses among the targets, or the round-robin simply carries on when
 * there are none. The branch number where a position ended seeds the next position and is saved
 * back as an option. Every movement then gets one shared generated key plus a running number and
 * is sorted into Direktbuchungen or Transferbuchungen by option. Initialisiere must run before
 * Verteile so that the services have database access.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.Artikelverwaltung.Buchungen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Extensions;
using Implementationen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Instance fields carry the state of the running Verteile call, and each call overwrites them.
    /// </summary>
    public class WabeMengenVerteiler : IWabeMengenVerteiler
    {
        #region "Konstanten"
        /// <summary>
        /// Option numbers. All four are requested from the option service in one comma-separated
        /// key list and later matched against opti_option.
        /// </summary>
        private const short MindestanzahlFuerErstverteilung = 5132;
        private const short WabuLetzteBebuchteFiliale = 5135;
        private const short WabuVerschiebungAufFilialeMitTransferkonto = 5121;
        private const short WabuVerschiebungAufZentrallagerMitTransferkonto = 5125;
        #endregion

        #region "Instanzvariablen"
        /// <summary>
        /// Services set by the constructor. Initialisiere hands each of them the database access.
        /// </summary>
        private readonly ISchluesselGenerator _SchluesselGenerator;
        private readonly IFiliService _FiliService;
        private readonly IVertService _VertService;
        private readonly IOptiService _OptiService;
        private readonly IAbesService _AbesService;
        private readonly IWabeManuelleEingabeZerleger _WabeManuelleEingabeZerleger;

        /// <summary>
        /// State of the current Verteile call. _Artikelbestaende and _VerteiltePositionen are reset
        /// per call and grow across its positions, while _Zielfilialen, _Zentrallager,
        /// _MitZentrallager and _ManuelleVerteilungen are recomputed for every position.
        /// </summary>
        private IBuchungVerteilung _Buchung;
        private IList<Vert> _Verteilungen;
        private IList<Fili> _Filialen;
        private ObservableCollection<Opti> _Optionen;
        private int _Erstverteilungsmenge;
        private IList<WabeWePosition> _VerteiltePositionen;
        private IList<Fili> _Zielfilialen;
        private IList<Fili> _Zentrallager;
        private IList<Abes> _Artikelbestaende;
        private bool _MitZentrallager;
        /// <summary>
        /// Holds a branch number (fili_fili), not a key. It starts from the option value or 1, is
        /// updated after each served position and is saved at the end of the call.
        /// </summary>
        private decimal _LetzteFiliale;
        /// <summary>
        /// Set from the two transfer options, and true only when the option value equals "1".
        /// </summary>
        private bool _VerschiebungAufFilialeMitTransferkonto;
        private bool _VerschiebungAufZentrallagerMitTransferkonto;
        private IList<WabeGroesseMitZielfilialen> _ManuelleVerteilungen;
        #endregion

        #region "Eigenschaften"
        /// <summary>
        /// Both lists are replaced at the start of each Verteile call. They are then filled with
        /// the same Wabe objects that Verteile returns, each movement landing in exactly one of
        /// them.
        /// </summary>
        public IList<Wabe> Direktbuchungen { get; set; }
        public IList<Wabe> Transferbuchungen { get; set; }
        #endregion

        #region "Konstruktoren"
        /// <summary>
        /// Default wiring with concrete services; the key generator gets the fixed name "wabu".
        /// </summary>
        public WabeMengenVerteiler()
            : this(new SchluesselGenerator("wabu"),
                   new VertImplementation(),
                   new FiliImplementation(),
                   new OptiImplementation(),
                   new AbesImplementation(),
                   new WabeManuelleEingabeZerleger())
        {
        }

        public WabeMengenVerteiler(ISchluesselGenerator schluesselGenerator, IVertService vertService, IFiliService filiService, IOptiService optiService, IAbesService abesService, IWabeManuelleEingabeZerleger wabeManuelleEingabeZerleger)
        {
            _SchluesselGenerator = schluesselGenerator;
            _VertService = vertService;
            _FiliService = filiService;
            _OptiService = optiService;
            _AbesService = abesService;
            _WabeManuelleEingabeZerleger = wabeManuelleEingabeZerleger;
        }
        #endregion

        #region "Schnittstellenimplementierung 'IWabeMengenVerteiler'"
        /// <summary>
        /// Initialisiert den <see cref="IWabeMengenVerteiler"/> und alle von ihm verwendeten <see cref="IImplementation{TIImpl}"/>.
        /// </summary>
        /// <param name="dbZugriff">Der verwendete <see cref="IDbZugriff"/>.</param>
        public void Initialisiere(IDbZugriff dbZugriff)
        {
            // Must run before Verteile. The casts below throw InvalidCastException if a service
            // does not implement IImplementation for its entity type.
            _SchluesselGenerator.InitialisiereSchluesselGenerator(dbZugriff);
            ((IImplementation<Vert>)_VertService).InitialisiereImplementation(dbZugriff);
            ((IImplementation<Fili>)_FiliService).InitialisiereImplementation(dbZugriff);
            ((IImplementation<Opti>)_OptiService).InitialisiereImplementation(dbZugriff);
            ((IImplementation<Abes>)_AbesService).InitialisiereImplementation(dbZugriff);
        }
        #endregion

        #region "Implementierung 'IWabeMengenVerteiler'"
        /// <summary>
        /// Verteilt die übergebenen Positionen an die Filialen.
        /// Die Verteilungen werden je nach Option als Direkt- oder als Transferbuchung abgelegt.
        /// </summary>
        /// <param name="buchung">Die <see cref="IBuchungVerteilung"/> mit den Parametern der Buchung.</param>
        /// <param name="positionen">Die zu verteilenden <see cref="WabeWePosition"/>en.</param>
        /// <returns>Die an die Filialen verteilte Liste von Warenbewegungen.</returns>
        public IList<Wabe> Verteile(IBuchungVerteilung buchung, IList<WabeWePosition> positionen)
        {
            // Stored first because every loader and the key generator read its Parameter.
            _Buchung = buchung;

            // Reset before the early returns. A call without distributions or branches therefore
            // leaves both lists empty instead of holding the previous call's movements.
            _SetzeWarenbewegungslistenZurueck();
            _ErmittleVerteilungen();
            if (_KeineVerteilungHinterlegt())
                return new List<Wabe>();

            _ErmittleFilialen();
            if (_KeineFilialenHinterlegt())
                return new List<Wabe>();

            // Runs after the branch check and before distributing. It fixes the minimum per
            // branch, the starting branch number and the two transfer flags.
            _ErmittleOptionenFuerErstverteilung();

            _VerteilePositionen(positionen);
            // Conversion happens once for the whole call, so the running number in the references
            // spans the movements of every position.
            var filialverschiebungen = _WandleVerteiltePositionen();

            _FuelleListenNachBuchungsart(filialverschiebungen);
            return filialverschiebungen;
        }

        private void _FuelleListenNachBuchungsart(IList<Wabe> filialverschiebungen)
        {
            // A movement's target counts as central warehouse by the branch's own flags, whichever
            // position it came from.
            foreach (Wabe wabe in filialverschiebungen.Where(_ZielfilialeIstZentrallager))
            {
                _FuelleListeFuer(_VerschiebungAufZentrallagerMitTransferkonto, wabe);
            }

            // The complementary filter puts every other movement under the branch option. That
            // includes commission stores flagged as central and targets not found among the
            // branches.
            foreach (Wabe wabe in filialverschiebungen.Where(_ZielfilialeIstKeinZentrallager))
            {
                _FuelleListeFuer(_VerschiebungAufFilialeMitTransferkonto, wabe);
            }
        }

        /// <summary>
        /// Setzt die Listen mit Warenbewegungen auf leer zurück.
        /// </summary>
        public void SetzeWarenbewegungslistenZurueck()
        {
            // Replaces both lists with new empty ones; lists handed out earlier keep their
            // contents.
            _SetzeWarenbewegungslistenZurueck();
        }
        #endregion

        #region "Hilfsroutinen"
        private void _SetzeWarenbewegungslistenZurueck()
        {
            Direktbuchungen = new List<Wabe>();
            Transferbuchungen = new List<Wabe>();
        }

        private bool _ZielfilialeIstZentrallager(Wabe wabe)
        {
            // Looks the target up among all branches of the client, not just the position's
            // targets. A central warehouse that is also a commission store counts as not central.
            return _Filialen.Any(x => x.fili_key_fili.Equals(wabe.wabe_an_key_fili) && _IstZentrallager(x) && !_IstKommissionslager(x));
        }

        private bool _ZielfilialeIstKeinZentrallager(Wabe wabe)
        {
            return !_ZielfilialeIstZentrallager(wabe);
        }

        private void _FuelleListeFuer(bool mitTransferkonto, Wabe wabe)
        {
            if (mitTransferkonto)
                Transferbuchungen.Add(wabe);
            else
                Direktbuchungen.Add(wabe);
        }

        private void _VerteilePositionen(IEnumerable<WabeWePosition> positionen)
        {
            // Stock rows are loaded once per article and reused across positions. Distributed rows
            // from all positions collect in _VerteiltePositionen.
            _Artikelbestaende = new List<Abes>();
            _VerteiltePositionen = new List<WabeWePosition>();

            foreach (WabeWePosition position in positionen)
            {
                _Verteile(position);
            }
            // Written once after all positions, so the next call continues the round-robin where
            // this one stopped.
            _SpeichereLetzteBebuchteFiliale();
        }

        private void _Verteile(WabeWePosition position)
        {
            // Positions whose KeyVert matches no loaded distribution are skipped and produce no
            // movement.
            Vert verteilung = _ErmittleVerteilungAus(position);
            if (verteilung == null)
                return;

            // Manuelle Verteilung ermitteln. Ohne manuelle Verteilung und ohne Filialkeys wird nichts verteilt.
            _ManuelleVerteilungen = _ErmittleManuelleVerteilungenAus(verteilung);
            if (!_ManuelleVerteilungen.HatElemente() && string.IsNullOrEmpty(verteilung.vert_filialkeys))
                return;

            // Zielfilialen des Artikels ermitteln
            _Zielfilialen = _EsExistiertEineManuelleVerteilungFuer(position)
                                               ? _ErmittleZielfilialenAusManuellerVerteilung(position)
                                               : _ErmittleZielfilialenAusVerteilung(verteilung);
            // Whether the keys come from the manual entry for the position's size or from the
            // record's key list, only keys of loaded branches survive. With none left, the
            // position produces nothing.
            if(!_Zielfilialen.HatElemente())
                return;

            // Central warehouses are taken from this position's own targets, so a rest can only go
            // to a central warehouse listed for it.
            _ErmittleObMitZentrallagerVerteiltWird();
            // Stock must be known before distributing because existing stock counts toward each
            // branch's minimum.
            _ErmittleArtikelbestaendeFuer(position);
            _VerteilePositionAufZielfilialen(position);
        }
        
        private void _VerteilePositionAufZielfilialen(WabeWePosition position)
        {
            // Wenn keine Filiale bebucht werden darf oder nur eine Zielfiliale existiert, wird die gesamte Menge verschoben
            if (_EsExistierenKeineBebuchbarenZielfilialen() ||
                _EsExistiertNurEineZielfiliale())
            {
                _VerschiebeGesamtmenge(position, position.Menge);
                return;
            }
            
            // Collects this position's rows. A branch gets at most one row, whose Menge grows by
            // one per unit.
            List<WabeWePosition> verteiltePositionen = new List<WabeWePosition>();
            // The round-robin starts at the first target numbered above the last branch served.
            // index starts one before it because the loop increments first.
            int beginnIndex = _ErmittleStartIndexDerVerteilung();

            int index = beginnIndex - 1;
            int menge = position.Menge;
            // Example: minimum 2, targets A, B and C without stock or central warehouse, Menge 5,
            // start at A. The units go A1, B1, C1, A2, B2, and the loop ends with menge 0 and
            // beginnIndex on B.
            while (menge > 0)
            {
                index++;
                if (index >= _Zielfilialen.Count)
                    index = 0;

                // Central warehouses and commission stores are never served by the round-robin
                // itself; they are only reached through _VerteileRestAufZentrallager.
                if (_FilialeDarfNichtBebuchtWerden(_Zielfilialen[index]))
                    continue;

                // Prüfen, ob die Erstverteilungsmenge bereits bei allen Filialen erreicht ist
                if (_ErstverteilungsmengenBeiAllenFilialenErreicht(position, verteiltePositionen))
                {
                    // Without a central warehouse nothing is skipped any more. The round-robin
                    // keeps handing one unit to each bookable branch until menge is used up.
                    if (_MitZentrallager)
                    {
                        // The whole remaining quantity goes to the central warehouses. beginnIndex
                        // still points at the last regular branch served, or at the start index if
                        // none was served.
                        _VerteileRestAufZentrallager(verteiltePositionen, position, menge);
                        break;
                    }
                }
                else
                {
                    // Erstverteilungsmenge bereits erreicht?
                    if (_ErstverteilungsmengeErreicht(_Zielfilialen[index], position, verteiltePositionen))
                        continue;
                }

                // Reached when the branch still lacks its minimum, or when all branches have it
                // and no central warehouse exists.
                _VerteileMengeAuf(_Zielfilialen[index], verteiltePositionen, position);
                beginnIndex = index; // Die letzte aktuelle Filiale ist der Beginn für die nächste Position
                menge--;
            }

            // Stored as a branch number rather than an index, so the next position, whose targets
            // may differ, can still find its successor by comparison.
            _LetzteFiliale = _Zielfilialen[beginnIndex].fili_fili;
            _VerteiltePositionen.AddRange(verteiltePositionen);
        }

        private void _VerschiebeGesamtmenge(WabeWePosition position, int menge)
        {
            List<WabeWePosition> verteiltePositionen = new List<WabeWePosition>();

            // With no bookable targets, the quantity goes to central warehouses if any exist. If
            // all targets are commission stores, nothing is distributed and _LetzteFiliale keeps
            // its value.
            if (_EsExistierenKeineBebuchbarenZielfilialen())
            {
                if (_MitZentrallager)
                    _VerteileRestAufZentrallager(verteiltePositionen, position, menge);
            }
            else if (_EsExistiertNurEineZielfiliale())
            {
                // Reached only with one bookable target, because the check above comes first. That
                // target receives the full quantity in one row, regardless of minimum and existing
                // stock.
                _VerteileMengeAuf(_Zielfilialen.First(), verteiltePositionen, position, menge);
                _LetzteFiliale = _Zielfilialen.First().fili_fili;
            }

            _VerteiltePositionen.AddRange(verteiltePositionen);
        }

        private bool _EsExistierenKeineBebuchbarenZielfilialen()
        {
            return _Zielfilialen.All(_FilialeDarfNichtBebuchtWerden);
        }

        private bool _EsExistiertNurEineZielfiliale()
        {
            return _Zielfilialen.Count.Equals(1);
        }

        private bool _FilialeDarfNichtBebuchtWerden(Fili filiale)
        {
            // A missing central flag counts as false. Either flag keeps the branch out of the
            // round-robin.
            return _IstZentrallager(filiale) || _IstKommissionslager(filiale);
        }

        private bool _ErstverteilungsmengenBeiAllenFilialenErreicht(WabeWePosition position, IEnumerable<WabeWePosition> verteiltePositionen)
        {
            // Only bookable targets are checked. The caller has already ensured at least one
            // exists, so All is not true by emptiness.
            return _Zielfilialen
                .Where(x => !_FilialeDarfNichtBebuchtWerden(x))
                .All(anFiliale => _ErstverteilungsmengeErreicht(anFiliale, position, verteiltePositionen));
        }

        private bool _ErstverteilungsmengeErreicht(Fili anFiliale, WabeWePosition position, IEnumerable<WabeWePosition> verteiltePositionen)
        {
            var verteiltePosition = _ErmittlePositionFuerFiliale(anFiliale, verteiltePositionen);

            // Counts units already given in this position plus the branch's stock and transfer
            // quantity. Example: minimum 3, stock 2 and one unit given gives 1 + 2 = 3, so the
            // minimum is reached.
            int menge = verteiltePosition == null ? 0 : verteiltePosition.Menge;
            menge += _ErmittleBestandFuer(anFiliale, position);

            return menge >= _Erstverteilungsmenge;
        }

        private void _ErmittleArtikelbestaendeFuer(WabeWePosition position)
        {
            // Stock is loaded once per article (KeyAgru and KeyAaus) within a call; later
            // positions of the same article reuse it.
            if (_ArtikelbestaendeVorhandenFuer(position))
                return;

            // The filter covers all branches and position references of the article.
            // _ErmittleBestandFuer then narrows the rows to one branch and PosRef.
            _Artikelbestaende.AddRange(_AbesService.HoleAlleFuerFilter(_Buchung.Parameter, _ErstelleArtikelbestandsfilter(position)));
        }

        private bool _ArtikelbestaendeVorhandenFuer(WabeWePosition position)
        {
            return _Artikelbestaende.Any(x => x.abes_key_agru.Equals(position.KeyAgru) &&
                                              x.abes_key_aaus.Equals(position.KeyAaus));
        }

        private int _ErmittleBestandFuer(Fili anFiliale, WabeWePosition position)
        {
            // No matching row means zero stock. The int cast truncates the decimal sum toward
            // zero, so 2.7 becomes 2.
            var abes = _Artikelbestaende.FirstOrDefault(x => x.abes_key_fili == anFiliale.fili_key_fili && x.abes_key_agru.Equals(position.KeyAgru) && x.abes_key_aaus.Equals(position.KeyAaus) && x.abes_pos_ref.Equals(position.PosRef));
            return abes == null ? 0 : (int)(abes.abes_m_bestand + abes.abes_m_transfer);
        }

        private List<Filterkriterium> _ErstelleArtikelbestandsfilter(WabeWePosition position)
        {
            return new List<Filterkriterium>
                   {
                            Filterkriterium.FilterkriteriumFuer<Abes>(Filtertyp.UndVerknuepfung,
                                                                  Operator.Gleich,
                                                                  a => a.abes_key_agru,
                                                                  position.KeyAgru),
                            Filterkriterium.FilterkriteriumFuer<Abes>(Filtertyp.UndVerknuepfung,
                                                                  Operator.Gleich,
                                                                  a => a.abes_key_aaus,
                                                                  position.KeyAaus)
                   };
        }

        private void _VerteileRestAufZentrallager(IList<WabeWePosition> verteiltePositionen, WabeWePosition position, int menge)
        {
            // Without central warehouses no row is created and the quantity is not distributed.
            if (!_MitZentrallager)
                return;

            int index = 0; // Liste mit aufsteigend sortierten Filialen am Zentrallager (es kann mehrere übergreifende Zentrallager geben)
            // Each unit goes to the next central warehouse in turn, always starting at the first.
            // With two warehouses and 3 units, the first gets 2 and the second 1.
            while (menge > 0)
            {
                if (index >= _Zentrallager.Count)
                    index = 0;

                _VerteileMengeAuf(_Zentrallager[index], verteiltePositionen, position);
                menge--;
                index++;
            }
        }

        /// <summary>
        /// menge defaults to 1 for round-robin steps; the single-target path passes the whole
        /// quantity.
        /// </summary>
        private void _VerteileMengeAuf(Fili anFiliale, IList<WabeWePosition> verteiltePositionen, WabeWePosition position, int menge = 1)
        {
            // Merging into an existing row for the same target key keeps each branch at one row
            // per position.
            var verteiltePosition = _ErmittlePositionFuerFiliale(anFiliale, verteiltePositionen);
            if (verteiltePosition != null)
            {
                verteiltePosition.Menge += menge;
            }
            else
            {
                verteiltePositionen.Add(_ErstelleNeueVerteiltePositionAus(position, anFiliale, menge));
            }
        }
        
        /// <summary>
        /// Matches KeyFiliAn against fili_key_fili and returns null when the branch has no row yet.
        /// </summary>
        private WabeWePosition _ErmittlePositionFuerFiliale(Fili anFiliale, IEnumerable<WabeWePosition> verteiltePositionen)
        {
            return verteiltePositionen.FirstOrDefault(x => x.KeyFiliAn.Equals(anFiliale.fili_key_fili));
        }

        private WabeWePosition _ErstelleNeueVerteiltePositionAus(WabeWePosition position, Fili anFiliale, int menge)
        {
            // Copies the position's identifying fields and replaces only the target branch and the
            // quantity.
            return new WabeWePosition
                   {
                       Mandant = position.Mandant,
                       BebwNr = position.BebwNr,
                       KeyWkop = position.KeyWkop,
                       KeyWpar = position.KeyWpar,
                       KeyWpag = position.KeyWpag,
                       Eingangsdatum = position.Eingangsdatum,
                       LieferscheinNr = position.LieferscheinNr,
                       KeyFiliVon = position.KeyFiliVon,
                       KeyFiliAn = anFiliale.fili_key_fili,
                       KeyAgru = position.KeyAgru,
                       KeyAaus = position.KeyAaus,
                       PosRef = position.PosRef,
                       KeyVert = position.KeyVert,
                       Menge = menge
                   };
        }

        private int _ErmittleStartIndexDerVerteilung()
        {
            // Example: targets numbered 3, 7 and 12 with last branch 7 give index 2. With last
            // branch 12 no number is higher, so it wraps to the first target at index 0.
            int index = _ErmittleIndexDerNaechstenFiliale();
            if (index >= _Zielfilialen.Count)
                index = 0;

            return index;
        }

        private int _ErmittleIndexDerNaechstenFiliale()
        {
            return _Zielfilialen.IndexOf(_Zielfilialen.FirstOrDefault(x => x.fili_fili > _LetzteFiliale) ?? _Zielfilialen.First());
        }

        private IList<WabeGroesseMitZielfilialen> _ErmittleManuelleVerteilungenAus(Vert verteilung)
        {
            // The splitter gets all branches and the distribution record and returns size entries,
            // each with its target branch keys.
            return _WabeManuelleEingabeZerleger.ErmittleGroessenMitZielfilialen(_Filialen, verteilung);
        }

        private bool _EsExistiertEineManuelleVerteilungFuer(WabeWePosition position)
        {
            // An entry counts only when its Groesse equals the position's Groesse.
            return _ManuelleVerteilungen.Any(x => x.Groesse.Equals(position.Groesse));
        }

        private IList<Fili> _ErmittleZielfilialenAusManuellerVerteilung(WabeWePosition position)
        {
            IList<int> filialKeys = _ErmittleFilialKeysAusManuellerVerteilung(position);
            return _ErmittleZielfilialenFuer(filialKeys);
        }

        private IList<int> _ErmittleFilialKeysAusManuellerVerteilung(WabeWePosition position)
        {
            // Only called after _EsExistiertEineManuelleVerteilungFuer returned true, so First
            // finds an entry. With several entries for the same size, the first wins.
            return _ManuelleVerteilungen.Where(x => x.Groesse.Equals(position.Groesse))
                                        .Select(x => x.Zielfilialen)
                                        .First();
        }

        private IList<Fili> _ErmittleZielfilialenAusVerteilung(Vert verteilung)
        {
            IList<int> filialKeys = _ErmittleFilialKeysAus(verteilung);
            return _ErmittleZielfilialenFuer(filialKeys);
        }

        private IList<Fili> _ErmittleZielfilialenFuer(IList<int> filialKeys)
        {
            // Keys without a loaded branch drop out and duplicate keys yield one branch. The
            // round-robin and the _LetzteFiliale comparison rely on the ordering by branch number.
            return _Filialen.Where(x => filialKeys.Contains(x.fili_key_fili))
                            .OrderBy(x => x.fili_fili)
                            .ToList();
        }

        private IList<int> _ErmittleFilialKeysAus(Vert verteilung)
        {
            // The value is parsed as comma-separated integers. int.Parse throws FormatException on
            // a non-numeric or empty entry such as the middle one in "4,,9".
            return !string.IsNullOrEmpty(verteilung.vert_filialkeys) ?
                       verteilung.vert_filialkeys.Split(',').Select(int.Parse).ToList() :
                       new List<int>();
        }

        private Vert _ErmittleVerteilungAus(WabeWePosition position)
        {
            // Returns the first record whose key equals the position's KeyVert, or null when none
            // matches.
            return _Verteilungen.FirstOrDefault(x => x.vert_key_vert.Equals(position.KeyVert));
        }
        
        private IList<Wabe> _WandleVerteiltePositionen()
        {
            List<Wabe> warenbewegungen = _VerteiltePositionen.Select(_Wandle).ToList();
            return _ErweitereWarenbewegungenUmStatusUndSchluessel(warenbewegungen);
        }

        private Wabe _Wandle(WabeWePosition position)
        {
            // The client comes from the booking parameters, not from the position. KeyFiliAn
            // always has a value here because every distributed row is built with a branch key.
            return new Wabe
                   {
                       wabe_mandant = _Buchung.Parameter.Mandant,
                       wabe_bebw_nummer = position.BebwNr,
                       wabe_von_key_fili = position.KeyFiliVon,
                       wabe_an_key_fili = position.KeyFiliAn.Value,
                       wabe_key_agru = position.KeyAgru,
                       wabe_key_aaus = position.KeyAaus,
                       wabe_pos_ref = position.PosRef,
                       wabe_menge = position.Menge,
                       wabe_budat = position.Eingangsdatum
                   };
        }

        private IList<Wabe> _ErweitereWarenbewegungenUmStatusUndSchluessel(IList<Wabe> warenbewegungen)
        {
            // One key is fetched per call and shared by all movements; the running number makes
            // each reference distinct.
            int schluessel = _SchluesselGenerator.HoleSchluesselFuer(_Buchung.Parameter);
            int lfdNr = 0;
            foreach (Wabe wabe in warenbewegungen)
            {
                wabe.wabe_referenz = _ErstelleSchluesselAus(wabe.wabe_an_key_fili,
                                                            schluessel,
                                                            ++lfdNr);

                wabe.wabe_pcname = _Buchung.PcName;
                // Every movement starts unbooked and with status Neu.
                wabe.wabe_buchung_ok = false;
                wabe.Status = ElementStatus.Neu;
            }

            return warenbewegungen;
        }

        protected string _ErstelleSchluesselAus(int anKeyFiliale, int schluessel, int lfdNr)
        {
            // Example: target key 14, key 3021 and running number 5 give "14.0.0.3021.5".
            return $"{anKeyFiliale}.0.0.{schluessel}.{lfdNr}";
        }

        private void _ErmittleObMitZentrallagerVerteiltWird()
        {
            _Zentrallager = _ErmittleZentrallager();
            // _MitZentrallager is true when at least one target is central and not a commission
            // store.
            _MitZentrallager = _VerteilungMitZentrallager();
        }

        private IList<Fili> _ErmittleZentrallager()
        {
            // Sorted by branch number, so the rest distribution always begins with the
            // lowest-numbered central warehouse.
            return _Zielfilialen.Where(x => _IstZentrallager(x) && !_IstKommissionslager(x))
                                .OrderBy(x => x.fili_fili)
                                .ToList();
        }

        private bool _VerteilungMitZentrallager()
        {
            return _Zentrallager != null && _Zentrallager.Any();
        }

        private bool _IstZentrallager(Fili filiale)
        {
            return filiale.fili_ztlg.HasValue ? filiale.fili_ztlg.Value : false;
        }

        private bool _IstKommissionslager(Fili filiale)
        {
            return filiale.fili_kommissionslager;
        }

        private void _ErmittleFilialen()
        {
            // All branches of the client. They also feed the manual split and the
            // central-warehouse test on the finished movements.
            _Filialen = _FiliService.HoleAlle(_Buchung.Parameter);
        }

        private bool _KeineFilialenHinterlegt()
        {
            return _Filialen == null || !_Filialen.Any();
        }

        private void _ErmittleVerteilungen()
        {
            // All distribution records are loaded once per call and looked up per position by key.
            _Verteilungen = _VertService.HoleAlle(_Buchung.Parameter);
        }

        private bool _KeineVerteilungHinterlegt()
        {
            return _Verteilungen == null || !_Verteilungen.Any();
        }

        private void _ErmittleOptionenFuerErstverteilung()
        {
            _HoleOptionenFuerErstverteilung();
            // The three steps below depend only on the options loaded by the first call.
            _ErmittleErstverteilungsmenge();
            _ErmittleLetzteBebuchteFiliale();
            _ErmittleBuchungsartFuerFilialverschiebungen();
        }

        private void _HoleOptionenFuerErstverteilung()
        {
            string optionen = $"{MindestanzahlFuerErstverteilung},{WabuLetzteBebuchteFiliale},{WabuVerschiebungAufFilialeMitTransferkonto},{WabuVerschiebungAufZentrallagerMitTransferkonto}";
            // An option missing from the result leaves the default set below in place.
            _Optionen = _OptiService.HoleOptionenMitKeyListeFuer(_Buchung.Parameter, optionen);
        }

        private void _ErmittleBuchungsartFuerFilialverschiebungen()
        {
            Opti option = _ErmittleOption(WabuVerschiebungAufFilialeMitTransferkonto);
            _VerschiebungAufFilialeMitTransferkonto = option != null && option.opti_wert.Equals("1");

            option = _ErmittleOption(WabuVerschiebungAufZentrallagerMitTransferkonto);
            _VerschiebungAufZentrallagerMitTransferkonto = option != null && option.opti_wert.Equals("1");
        }

        private void _ErmittleErstverteilungsmenge()
        {
            Opti option = _ErmittleOption(MindestanzahlFuerErstverteilung);
            // Without the option, each branch needs one unit before any rest goes to central
            // warehouses.
            _Erstverteilungsmenge = option == null ? 1 : Convert.ToInt32(option.opti_wert);
        }

        private void _ErmittleLetzteBebuchteFiliale()
        {
            Opti option = _ErmittleOption(WabuLetzteBebuchteFiliale);
            // The default of 1 makes the first round-robin start at the first target numbered
            // above 1.
            _LetzteFiliale = option == null ? 1 : Convert.ToDecimal(option.opti_wert);
        }

        private void _SpeichereLetzteBebuchteFiliale()
        {
            if (_LetzteFiliale.Equals(0))
                return;

            Opti option = _ErmittleOption(WabuLetzteBebuchteFiliale);
            // Only an existing option row is updated; none is created.
            if (option == null)
                return;

            // Written with invariant culture, so a fractional number uses a period whatever the
            // locale.
            option.opti_wert = _LetzteFiliale.ToString(CultureInfo.InvariantCulture);
            option.Status = ElementStatus.Geaendert;

            _OptiService.Speichere(_Buchung.Parameter, option);
        }

        private Opti _ErmittleOption(short option)
        {
            // Returns the first option with that number, or null when the service did not return
            // it.
            return _Optionen.FirstOrDefault(x => x.opti_option.Equals(option));
        }
        #endregion
    }
}
