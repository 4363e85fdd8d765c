/*
 * Loads and saves the sale-capture settings as JSON in a macro entry, turns captured sale and
 * return lines into bookings and books them, and assembles article data with per-branch stock for
 * one article and variant. SpeichereListe builds one booking per line and checks the grouped net
 * quantities against stock unless options allow negative stock or turnover. Only if that check
 * finds no error does it run the booking processor inside a database transaction. Afterwards the
 * ids of the successful bookings are written into the returned error object. Option flags, the
 * check result and the last article data are kept in instance fields, so they carry over between
 * calls on the same instance.
 */
#region Using directives

using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using System.Globalization;
using GlobaleDefinitionen.Extensions;

using GlobaleDefinitionen;
using Implementationen;

#endregion

namespace ElvoNex.Implementationen.Buchungen {
    /// <summary>
    /// Instance fields hold state between calls, so one instance reuses loaded options and
    /// overwrites _Fehler and _VerkaufArtikeldaten on each check or article query.
    /// </summary>
    public class VerkaufsErfassungImplementation : ImplementationenBasis<VerkaufsErfassung, IVerkaufsErfassungMapper>, IVerkaufsErfassungService {
        #region Felder
        /// <summary>
        /// Form name and label together address the macro entry that holds the serialized
        /// VerkaufsEinstellungen; both load and save use the same pair.
        /// </summary>
        private const string _Formular = "Verkaufserfassung";
        private const string _Bezeichnung = "Einstellungen";
        /// <summary>
        /// Option numbers looked up through the option service; an option counts as enabled only
        /// when its stored value is the string "1".
        /// </summary>
        private const int _OptionNegativUmsatzBeiRuecknahme = 80;
        private const int _OptionNegativbestandBeiVerkauf = 81;
        private readonly IBuchungsverarbeiter _Buchungsverarbeiter;
        private readonly IJsonSerialisierer _JsonSerialisierer;
        private readonly IMakroService _MakroService;
        private readonly IOptiService _OptiService;
        /// <summary>
        /// Result of the last article data assembly; the list overload of _Gruppiere replaces it
        /// and returns it.
        /// </summary>
        private VerkaufArtikeldaten _VerkaufArtikeldaten;
        /// <summary>
        /// Option cache, filled on the first check and reloaded only while it is null or empty.
        /// </summary>
        internal ObservableCollection<Opti> _Optionen;
        internal bool _NegativbestandBeiVerkaufMoeglich;
        internal bool _NegativUmsatzBeiRuecknahmeMoeglich;
        internal FehlerObjekt _Fehler;
        #endregion Felder

        #region Konstruktor

        /// <summary>
        /// Parameterless constructor wires the concrete mapper, serializer, macro, option and
        /// booking services; the second constructor lets tests pass substitutes.
        /// </summary>
        public VerkaufsErfassungImplementation() : this(new VerkaufsErfassungMapper(), new JsonSerialisierer(), new MakroImplementation(), new OptiImplementation(), new Buchungsverarbeiter()) {
        }// VerkaufsErfassungImplementation

        public VerkaufsErfassungImplementation(IVerkaufsErfassungMapper mapper, IJsonSerialisierer jsonSerialisierer, IMakroService makroService, IOptiService optiService, IBuchungsverarbeiter buchungsverarbeiter) : base(mapper) {
            _JsonSerialisierer = jsonSerialisierer;
            _MakroService = makroService;
            _OptiService = optiService;
            _Buchungsverarbeiter = buchungsverarbeiter;
        }// VerkaufsErfassungImplementation

        #endregion Konstruktor

        #region Oeffentliche Methoden

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public VerkaufsEinstellungen HoleEinstellungen(ServerParameter parameter) {
            try {
                // A missing or blank macro entry means no settings have been saved, so null is
                // returned without trying to deserialize.
                string makroEintrag = _MakroService.LadeMakroEintrag(parameter, _Formular, _Bezeichnung);
                if (string.IsNullOrWhiteSpace(makroEintrag)) {
                    return null;
                }// if
                return _JsonSerialisierer.DeSerialisiere<VerkaufsEinstellungen>(makroEintrag);
            }catch (Exception ex) {
                // Load failures are logged and end in null, so a caller cannot tell an error from
                // settings that were never saved.
                LogSchreiber.SchreibeException(ex, parameter.UserId, $"VerkaufsErfassungImplementation: Verkaufseinstellungen konnten nicht geladen werden");
            }// try
            return null;
        }// HoleEinstellungen

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public void SpeichereEinstellungen(ServerParameter parameter, VerkaufsEinstellungen einstellungen) {
            try {
                var verkaufsEinstellungen = _JsonSerialisierer.Serialisiere(einstellungen);
                _MakroService.AktualisiereMakroEintrag(parameter, _Formular, _Bezeichnung, verkaufsEinstellungen);
            }catch (Exception ex) {
                // Save failures are logged and not rethrown, so the caller gets no signal that
                // nothing was stored.
                LogSchreiber.SchreibeException(ex, parameter.UserId, $"VerkaufsErfassungImplementation: Verkaufseinstellungen konnten nicht gespeichert werden: {einstellungen}");
            }// try
        }// SpeichereEinstellungen

        public override FehlerObjekt SpeichereListe(ServerParameter parameter, IList<VerkaufsErfassung> liste) {
            try {
                // Bookings are built before the check because the check groups their quantities,
                // with returns counted negative.
                IList<IBuchung> buchungen = _ErstelleBuchungen(liste, parameter);
                FehlerObjekt fehler=_PruefeBuchungen(parameter, buchungen, liste);
                // Any check error stops here, before a transaction is opened, so nothing is booked
                // for the whole list.
                if (fehler.HatFehler()) {
                    return fehler;
                }// if
                // The processor must be initialised with this transaction's database access before
                // Buche; Buche adds its errors to the same fehler object returned from the
                // transaction.
                DbSession.FuehreInTransaktionAus(dbZugriff => { _Buchungsverarbeiter.InitialisiereVerarbeiter(dbZugriff); _Buchungsverarbeiter.Buche(buchungen, fehler); return fehler; });
                // Runs after the transaction and reads the processor's result list from that run
                // to find which bookings succeeded.
                _TrageGebuchtePositionenEin(fehler, liste);
                return fehler;
            }catch (Exception ex) {
                LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
                // The exception is logged and rethrown, so callers still see it.
                throw;
            }// try
        }// SpeichereListe

        private void _TrageGebuchtePositionenEin(FehlerObjekt fehler, IList<VerkaufsErfassung> liste) {
            // EingefuegterSchluessel stays unchanged when the input list is empty or no booking
            // succeeded.
            if (!liste.HatElemente()) {
                return;
            }// if
            IList<IBuchungsergebnis> gebuchtePositionen=_ErmittleGebuchtePositionen();
            if (!gebuchtePositionen.HatElemente()) {
                return;
            }// if
            // The key field receives a comma-separated list of booking ids, not a single key.
            fehler.EingefuegterSchluessel = _ErmittleIndexpositionenDerBuchungen(gebuchtePositionen);
        }// _TrageGebuchtePositionenEin

        private string _ErmittleIndexpositionenDerBuchungen(IEnumerable<IBuchungsergebnis> gebuchtePositionen) {
            var idListe = new List<int>();
            gebuchtePositionen.ToList().ForEach(x => {
                _TrageBuchungsIdInDieListeEin(x, idListe);
            });// action
            // Ids are formatted with the invariant culture and joined without spaces; for example,
            // ids 12 and 15 give "12,15".
            return string.Join(",", idListe.Select(x => x.ToString(CultureInfo.InvariantCulture)).ToArray());
        }// _ErmittleIndexpositionenDerBuchungen

        private void _TrageBuchungsIdInDieListeEin(IBuchungsergebnis buchungsergebnis, List<int> idListe) {
            // Only sale and return results whose Buchung has the matching type contribute an id;
            // any other result is skipped silently.
            var buchungsergebnisVerkauf = buchungsergebnis as BuchungsergebnisVerkauf;
            if (buchungsergebnisVerkauf != null) {
                var buchungVerkauf = buchungsergebnisVerkauf.Buchung as BuchungVerkauf;
                if (buchungVerkauf != null) {
                    idListe.Add(buchungVerkauf.Id);
                    return;
                }// if
            }// if
            var buchungsergebnisRuecknahme = buchungsergebnis as BuchungsergebnisRuecknahme;
            if (buchungsergebnisRuecknahme != null) {
                var buchungRuecknahme = buchungsergebnisRuecknahme.Buchung as BuchungRuecknahme;
                if (buchungRuecknahme != null) {
                    idListe.Add(buchungRuecknahme.Id);
                }// if
            }// if
        }// _TrageBuchungsIdInDieListeEin

        private IList<IBuchungsergebnis> _ErmittleGebuchtePositionen() {
            // A result counts as booked when its own Buchungsfehler holds no error.
            return _Buchungsverarbeiter.BuchungsergebnisListe.Where(x => !x.Buchungsfehler.HatFehler()).ToList();
        }// _ErmittleGebuchtePositionen

        private FehlerObjekt _PruefeBuchungen(ServerParameter parameter, IEnumerable<IBuchung> buchungen, IList<VerkaufsErfassung> liste) {
            if (_OptionenSindLeer()) {
                _HoleOptionen(parameter);
            }// if
            // When both negative stock on sale and negative turnover on return are allowed, the
            // check finishes without grouping or querying the mapper.
            if (_NegativbestandBeiVerkaufMoeglich && _NegativUmsatzBeiRuecknahmeMoeglich) {
                return new FehlerObjekt();
            }// if
            IEnumerable<UmsatzBuchung> gruppiert = _Gruppiere(buchungen);
            // _Fehler is reset on each call and collects errors from every group, so all failing
            // groups are reported together.
            _Fehler = new FehlerObjekt();
            foreach (UmsatzBuchung umsatz in gruppiert) {
                _ErweitereFehlerObjektUm(_PruefeBuchung(parameter, umsatz, liste));
            }// foreach
            return _Fehler;
        }// _PruefeBuchungen

        internal IEnumerable<UmsatzBuchung> _Gruppiere(IEnumerable<IBuchung> buchungen) {
            // Every booking is cast to IUmsatzBuchung, which throws InvalidCastException if it
            // does not implement that interface; bookings with KeyAaus 255 or above are left out
            // of the check.
            var umsatzBuchungen = buchungen.Where(x => ((IUmsatzBuchung)x).KeyAaus < 255).Select(_ErstelleUmsatzBuchungAus).ToList();
            // Quantities are summed per article group, variant, position and branch. For example,
            // a sale of 3 and a return of 1 with the same four keys give one entry with Menge 2.
            return umsatzBuchungen.GroupBy(x => new { x.KeyAgru, x.KeyAaus, x.PosRef, x.KeyFili }).Select(y => new UmsatzBuchung { KeyAgru = y.Key.KeyAgru, KeyAaus = y.Key.KeyAaus, PosRef = y.Key.PosRef, KeyFili = y.Key.KeyFili, Menge = y.Sum(z => z.Menge) }).ToList();
        }// _Gruppiere

        private IUmsatzBuchung _ErstelleUmsatzBuchungAus(IBuchung buchung) {
            var buchungsdaten = (IUmsatzBuchung)buchung;
            var umsatzBuchung = new UmsatzBuchung {
                KeyAgru = buchungsdaten.KeyAgru,
                KeyAaus = buchungsdaten.KeyAaus,
                PosRef = buchungsdaten.PosRef,
                KeyFili = buchungsdaten.KeyFili,
                Menge = buchungsdaten.Menge
            };// UmsatzBuchung
            // Return quantities are negated so that the grouped sum is a net quantity: positive
            // for a net sale and negative for a net return.
            if (buchung is BuchungRuecknahme) {
                umsatzBuchung.Menge *= -1;
            }// if
            return umsatzBuchung;
        }// _ErstelleUmsatzBuchungAus

        private FehlerObjekt _PruefeBuchung(ServerParameter parameter, IUmsatzBuchung umsatz, IEnumerable<VerkaufsErfassung> liste) {
            // A net sale is accepted when negative stock on sale is allowed, and a net return when
            // negative turnover on return is allowed. A net quantity of exactly 0 matches neither
            // case and goes on to the later checks.
            if ((umsatz.Menge > 0 && _NegativbestandBeiVerkaufMoeglich) || (umsatz.Menge < 0 && _NegativUmsatzBeiRuecknahmeMoeglich)) {
                return new FehlerObjekt();
            }// if
            // Articles marked as having no stock keeping pass without a stock query.
            if (_PruefeObArtikelOhneBestandsfuehrungIst(umsatz, liste)) {
                return new FehlerObjekt();
            }// if
            FehlerObjekt fehler = Mapper.PruefeBuchung(parameter, umsatz);
            // A null result from the mapper is treated as no error.
            return fehler ?? new FehlerObjekt();
        }// _PruefeBuchung

        private bool _PruefeObArtikelOhneBestandsfuehrungIst(IUmsatzBuchung umsatz, IEnumerable<VerkaufsErfassung> liste) {
            // The first captured line with the same article group and variant decides, regardless
            // of branch or position.
            var artikel = liste.FirstOrDefault(x => (x.KeyAgru == umsatz.KeyAgru && x.KeyAaus == umsatz.KeyAaus));
            return artikel != null && (artikel.VerkaufArtikeldaten != null && artikel.VerkaufArtikeldaten.AttrOhneBestand);
        }// _PruefeObArtikelOhneBestandsfuehrungIst

        private void _ErweitereFehlerObjektUm(FehlerObjekt fehler) {
            // Only error objects that actually contain errors are merged, so _Fehler stays empty
            // when every group passes.
            if (!fehler.HatFehler()) {
                return;
            }// if
            _Fehler.AddRange(fehler);
        }// _ErweitereFehlerObjektUm

        private bool _OptionenSindLeer() {
            return _Optionen == null || !_Optionen.Any();
        }// _OptionenSindLeer

        private void _HoleOptionen(ServerParameter parameter) {
            // Both options are requested in one call with the keys joined by a comma; the two
            // flags are derived only after the list is stored.
            _Optionen = _OptiService.HoleOptionenMitKeyListeFuer(parameter, $"{_OptionNegativbestandBeiVerkauf},{_OptionNegativUmsatzBeiRuecknahme}");
            _NegativbestandBeiVerkaufMoeglich = _ErmittleOptionFuer(_OptionNegativbestandBeiVerkauf);
            _NegativUmsatzBeiRuecknahmeMoeglich = _ErmittleOptionFuer(_OptionNegativUmsatzBeiRuecknahme);
        }// _HoleOptionen

        private bool _ErmittleOptionFuer(short optionsnr) {
            // An option missing from the result counts as disabled.
            var option = _Optionen.FirstOrDefault(x => x.opti_option.Equals(optionsnr));
            return option != null && option.opti_wert.Equals("1");
        }// _ErmittleOptionFuer

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public VerkaufArtikeldaten HoleArtikeldaten(ServerParameter parameter, int keyFili, int keyAgru, byte keyAaus) {
            try {
                // The first query filters by article group and variant for the branch.
                ObservableCollection<VerkaufsErfassung> ergebnisse = Mapper.HoleAlleFuerFilter(parameter, _ErstelleFilterkriterienAus(keyAgru, keyAaus), keyFili);
                if (ergebnisse == null || !ergebnisse.Any()) {
                   // If the first query returns nothing, a second query for articles without stock
                   // is used.
                   ergebnisse = Mapper.HoleAlleFuerArtikelOhneBestandFilter(parameter, keyAgru, keyAaus, keyFili);
                }// if
                return _Gruppiere(ergebnisse);
            }catch (Exception ex) {
                LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
                // On failure an empty VerkaufArtikeldaten is returned instead of null.
                return new VerkaufArtikeldaten();
            }// try
        }// HoleArtikeldaten

        private IList<Filterkriterium> _ErstelleFilterkriterienAus(int keyAgru, byte keyAaus) {
            // Both criteria are AND-joined equality tests on the article group and variant
            // columns.
            return new List<Filterkriterium> {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "agru_key_agru", keyAgru),
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "aaus_key_aaus", keyAaus)
            };
        }// _ErstelleFilterkriterienAus

        private IList<IBuchung> _ErstelleBuchungen(IEnumerable<VerkaufsErfassung> verkaufsErfassungs, ServerParameter parameter) {
            var buchungen = new List<IBuchung>();
            foreach (VerkaufsErfassung ve in verkaufsErfassungs) {
                // Every line that is not a sale is booked as a return; there is no third kind.
                if (ve.IstVerkauf) {
                    buchungen.Add(_ErzeugeBuchungVerkauf(ve, parameter));
                }else {
                    buchungen.Add(_ErzeugeBuchungRuecknahme(ve, parameter));
                }// if
            }// foreach
            return buchungen;
        }// _ErstelleBuchungen

        private IBuchung _ErzeugeBuchungRuecknahme(VerkaufsErfassung ve, ServerParameter parameter) {
            // Returns take DruckeEtikett from the captured line, while sales always set it to
            // false; the other fields are filled the same way in both builders.
            var buchungRuecknahme = new BuchungRuecknahme {
                Id = ve.Id,
                KeyAaus = ve.KeyAaus,
                KeyAgru = ve.KeyAgru,
                KeyFili = ve.KeyFili,
                KeyKund = ve.KeyKund,
                KeyPers = ve.KeyPers,
                PosRef = ve.PosRef,
                BuchDatum = ve.BuchungsDatum,
                DruckeEtikett = ve.DruckeEtikett,
                DruckeKarteiKarte = false,
                DruckeLieferschein = false,
                Menge = ve.Menge,
                VkAkt = ve.VkAkt,
                VkIst = ve.VkIst,
                RedGru = ve.Redgru,
                Referenz = "152",
                Waehrung = string.Empty,
                Editor = parameter.Editor,
                Parameter = parameter
            };// Buchung
            return buchungRuecknahme;
        }// _ErzeugeBuchungRuecknahme

        private IBuchung _ErzeugeBuchungVerkauf(VerkaufsErfassung ve, ServerParameter parameter) {
            var buchungVerkauf = new BuchungVerkauf {
                Id = ve.Id,
                KeyAaus = ve.KeyAaus,
                KeyAgru = ve.KeyAgru,
                KeyFili = ve.KeyFili,
                KeyKund = ve.KeyKund,
                KeyPers = ve.KeyPers,
                PosRef = ve.PosRef,
                BuchDatum = ve.BuchungsDatum,
                DruckeEtikett = false,
                DruckeKarteiKarte = false,
                DruckeLieferschein = false,
                Menge = ve.Menge,
                VkAkt = ve.VkAkt,
                VkIst = ve.VkIst,
                RedGru = ve.Redgru,
                Referenz = "152",
                Waehrung = string.Empty,
                Editor = parameter.Editor,
                Parameter = parameter
            };// Buchung
            return buchungVerkauf;
        }// _ErzeugeBuchungVerkauf

        private VerkaufArtikeldaten _Gruppiere(IList<VerkaufsErfassung> liste) {
            if (liste == null || !liste.Any()) {
                return new VerkaufArtikeldaten();
            }// if
            // Header fields come only from the first element's VerkaufArtikeldaten; the other
            // elements add stock rows only.
            _UebernehmeArtikeldatenAus(liste.First().VerkaufArtikeldaten);
            _UebernehmeMengenAus(liste, _VerkaufArtikeldaten);
            // The result is held in the instance field _VerkaufArtikeldaten and replaced on every
            // call.
            return _VerkaufArtikeldaten;
        }// _Gruppiere

        private void _UebernehmeArtikeldatenAus(VerkaufArtikeldaten verkaufArtikeldaten) {
            // Bestaende starts as a new empty collection, so stock rows are added only by
            // _UebernehmeMengenAus.
            _VerkaufArtikeldaten = new VerkaufArtikeldaten {
                Identnr = verkaufArtikeldaten.Identnr,
                Modell = verkaufArtikeldaten.Modell,
                LetzterWe = verkaufArtikeldaten.LetzterWe,
                Hersteller = verkaufArtikeldaten.Hersteller,
                Handelsmarke = verkaufArtikeldaten.Handelsmarke,
                Herstellerartnr = verkaufArtikeldaten.Herstellerartnr,
                Liefertermin = verkaufArtikeldaten.Liefertermin,
                Bestaende = new ObservableCollection<VorgangBestand>(),
                KeyAgru = verkaufArtikeldaten.KeyAgru,
                KeyAaus = verkaufArtikeldaten.KeyAaus,
                AttrOhneBestand = verkaufArtikeldaten.AttrOhneBestand
            };// _VerkaufArtikeldaten
        }// _UebernehmeArtikeldatenAus

        private void _UebernehmeMengenAus(IEnumerable<VerkaufsErfassung> liste, VerkaufArtikeldaten artikeldaten) {
            foreach (VerkaufsErfassung verkaufsErfassung in liste) {
                // Each element adds one stock row for its branch, position and size; Bestand,
                // Umsatz and Dispo are cast to int.
                artikeldaten.Bestaende.Add(new VorgangBestand {
                    KeyFili = verkaufsErfassung.VerkaufArtikeldaten.KeyFili,
                    PosRef = verkaufsErfassung.VerkaufArtikeldaten.PosRef,
                    Groesse = verkaufsErfassung.VerkaufArtikeldaten.Groesse,
                    Menge = (int)verkaufsErfassung.VerkaufArtikeldaten.Bestand,
                    Umsatz = (int)verkaufsErfassung.VerkaufArtikeldaten.Umsatz,
                    Dispo = (int)verkaufsErfassung.VerkaufArtikeldaten.Dispo
                });// Add
            }// foreach
        }// _UebernehmeMengenAus
        #endregion
    }// VerkaufsErfassungImplementation
}// namespace ElvoNex.Implementationen.Buchungen
