/*
 * Serves and stores Akek condition records through the base implementation and its mapper, with a
 * key generator supplying new akek_key_akek values and a Bkop service supplying the season for
 * order-number lookups. Most read methods pass filter criteria to the mapper, and on an exception
 * they log it and return an empty result or -1 instead of throwing. Writes assign keys to new
 * records, leave out records whose akek_key_raba is 0, and afterwards reload akek_version from the
 * stored rows. Supplementary discounts are written in one transaction that re-initialises this
 * instance and its dependencies with that transaction's database access. Several methods renumber
 * akek_lfdnr so that the two discount kinds either follow the other conditions or are pinned to 0
 * and -1.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Keeps two pieces of per-instance state between calls: the last condition handled by
    /// _AktualisiereRabatt and the keys collected while saving order-processing conditions. Later
    /// calls on the same instance overwrite both.
    /// </summary>
    public class AkekImplementation : ImplementationenBasis<Akek, IAkekMapper>, IAkekService
    {
        private readonly ISchluesselGeneratorBasis _SchluesselGenerator;
        private readonly IBkopService _BkopService;
        /// <summary>
        /// Set by each _AktualisiereRabatt call to the updated or newly built condition and read
        /// again within that same call.
        /// </summary>
        private Akek _AktuelleRabattKondition;
        /// <summary>
        /// Keys of non-new conditions whose akek_buchungsrabatt was already set, collected by
        /// _SpeichereKonditionen. It stays null until that method first runs, so
        /// _TrageVersionnummerEinFuer must run after it.
        /// </summary>
        private List<int> _KonditionenNachAenderungDerEigenschaftAktiv;

        /// <summary>
        /// Builds its dependencies from the mapper factories and a fresh BkopImplementation.
        /// </summary>
        public AkekImplementation()
            : this(DatenMapperFabrikImplementationenBuchungen.Erzeuge<IAkekMapper>(),
                   new BkopImplementation(),
                   DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
        {
        }

        public AkekImplementation(IAkekMapper mapper, IBkopService bkopService, ISchluesselGeneratorBasis schluesselGenerator)
            :
                base(mapper)
        {
            _BkopService = bkopService;
            _SchluesselGenerator = schluesselGenerator;
        }

        /// <summary>
        /// Like the previous overload, but also passes a session factory to the base class.
        /// </summary>
        public AkekImplementation(IAkekMapper mapper,
                                  IDbSessionFactory sessionFactory,
                                  IBkopService bkopService, 
                                  ISchluesselGeneratorBasis schluesselGenerator)
            :
                base(mapper, sessionFactory)
        {
            _BkopService = bkopService;
            _SchluesselGenerator = schluesselGenerator;
        }

        /// <summary>
        /// Hands the same database access to the base class, the Bkop service and the key
        /// generator, so all three work on it. _SpeichereZusatzrabatteFuer calls this with the
        /// transaction's access.
        /// </summary>
        public override void InitialisiereImplementation(IDbZugriff dbZugriff)
        {
            base.InitialisiereImplementation(dbZugriff);
            _BkopService.InitialisiereImplementation(dbZugriff);
            _SchluesselGenerator.Initialisiere(dbZugriff);
        }

        /// <summary>
        ///     Die Funktion speichert eine Liste von Konditionen.
        /// </summary>
        /// <param name="parameter">Serverparameter</param>
        /// <param name="liste">Eine <see cref="IList{T}"></see> mit <see cref="Akek"></see> Objekten.</param>
        /// <returns>Gibt im Erfolgsfall eine leere <see cref="FehlerObjekt"></see>-Instanz zurück.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Akek> liste)
        {
            try
            {
                // Keys are drawn for every new element before filtering. New elements whose
                // akek_key_raba is 0 therefore also use up a key even though they are not saved.
                _ErzeugeKeysFuer(parameter, liste.Where(x => x.Status == ElementStatus.Neu));

                // Elements whose akek_key_raba is 0 count as empty and are left out of the save.
                // ToList materialises the filtered list for the base call.
                return base.SpeichereListe(parameter, liste.Where(x => !_IstElementLeer(x)).ToList());
            }
            catch (Exception ex)
            {
                // Errors are logged and passed to the caller with the exception's message.
                LogSchreiber.SchreibeException(ex, parameter == null ? String.Empty : parameter.UserId);
                return new FehlerObjekt(ex.Message);
            }
        }

        /// <summary>
        /// An element counts as empty when akek_key_raba is 0.
        /// </summary>
        private bool _IstElementLeer(Akek x)
        {
            return x.akek_key_raba == 0;
        }

        /// <summary>
        /// Overwrites akek_key_akek with a freshly generated key for each element. The deferred
        /// sequence is enumerated here exactly once.
        /// </summary>
        private void _ErzeugeKeysFuer(ServerParameter parameter, IEnumerable<Akek> hinzugefuegteElemente)
        {
            foreach (var akek in hinzugefuegteElemente)
            {
                akek.akek_key_akek = _SchluesselGenerator.HoleSchluesselFuer(parameter, "AKEK");
            }
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Akek> HoleLieferantenKonditionen(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            try
            {
                return Mapper.HoleLieferantenKonditionen(parameter, filterkriterien);
            }
            catch (Exception ex)
            {
                // Any exception is logged and an empty collection is returned, so callers cannot
                // tell a failure from a query with no matches.
                LogSchreiber.SchreibeException(ex, parameter == null ? String.Empty : parameter.UserId);
                return new ObservableCollection<Akek>();
            }
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public int HoleLaufendeNummer(ServerParameter parameter, int keyLief)
        {
            try
            {
                return Mapper.HoleLfdFuerLieferant(parameter, keyLief);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter == null ? String.Empty : parameter.UserId);
                // -1 signals failure to the caller, since the mapper's result is otherwise
                // returned unchanged.
                return -1;
            }
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ErweiterteRabattParameter HoleRabattkalkulationFuer(ServerParameter parameter,
                                                                   KonditionFilterParameter filterParameter)
        {
            try
            {
                return _HoleRabattkalkulationFuer(parameter, filterParameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter == null ? String.Empty : parameter.UserId);
                // On failure an object with an empty, non-null AkekListe is returned, so callers
                // can still enumerate it.
                return new ErweiterteRabattParameter() { AkekListe = new List<Akek>() };
            }
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Akek> HoleEkKonditionenFuerLieferanten(ServerParameter serverParameter, IList<string> lieferantenLief)
        {
            // Builds an IN filter on lief_lief from the supplier values joined with ", "; for
            // example ["A", "B"] gives the value "A, B".
            var filterKriterien = Filterkriterium.FilterkriterienFuer(Filtertyp.Equals, Operator.SelectIn,
                                                                      "lief_lief",
                                                                      String.Join(", ", lieferantenLief));
            // The next criteria keep only active rows with no akek_bestnr, no akek_key_agru, no
            // akek_deldat and akek_buchungsrabatt 0.
            filterKriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Equals, Operator.IstNull,
                                                                    "akek_bestnr", null));
            filterKriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Equals, Operator.IstNull,
                                                                    "akek_key_agru", null));
            filterKriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Equals, Operator.IstNull,
                                                                    "akek_deldat", null));
            filterKriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Equals, Operator.Gleich,
                                                                    "akek_aktiv", 1));
            filterKriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Equals, Operator.Gleich,
                                                                    "akek_buchungsrabatt", 0));

            // A nested criterion groups two OrEquals entries, so akek_datum_bis must be today or
            // later, or null. Today is taken without the time of day, so a condition ending today
            // still matches.
            filterKriterien.Add(new Filterkriterium
            {
                Filtertyp = Filtertyp.Equals,
                FilterListe = new List<Filterkriterium>
                {
                    new Filterkriterium
                    {
                        Filtertyp = Filtertyp.OrEquals,
                        Operator = Operator.GroesserGleich,
                        Tabellenfeld = "akek_datum_bis",
                        Wert = DatumsHelper.JetztOhneUhrzeit()
                    },
                    new Filterkriterium
                    {
                        Filtertyp = Filtertyp.OrEquals,
                        Operator = Operator.IstNull,
                        Tabellenfeld = "akek_datum_bis",
                        Wert = null
                    }
                }
            });

            // Unlike the other read methods, this call has no try/catch, so mapper exceptions
            // reach the caller.
            return Mapper.HoleEkKonditionenFuerLieferantenMitLiefKurzName(serverParameter, filterKriterien);
        }

        private ErweiterteRabattParameter _HoleRabattkalkulationFuer(ServerParameter parameter,
                                                                     KonditionFilterParameter filterParameter)
        {
            // When an order number is given, that order's season replaces
            // filterParameter.Auftragssaison before the mapper query, and a null season becomes 0.
            // The caller's filter object is changed in place.
            if (filterParameter.BestellNr != 0)
            {
                Bkop bkop = _BkopService.HoleBkopFuerBestellnummer(parameter, filterParameter.BestellNr);
                filterParameter.Auftragssaison = bkop.bkop_key_saison ?? 0;
            }

            var erweiterteRabattParameter = Mapper.HoleRabattkalkulationFuer(parameter, filterParameter);
            // The mapper's list is renumbered in place before it is returned.
            _TrageLfdNrFuerAuftragsUndArtikelrabatt(parameter, erweiterteRabattParameter.AkekListe);

            return erweiterteRabattParameter;
        }

        /// <summary>
        /// Gives the first Auftragsrabatt entry and the first Artikelrabatt entry sequence numbers
        /// after the highest existing one. This happens only if the entry is not marked akek_anfang
        /// and other conditions exist; otherwise Auftragsrabatt gets 0 and Artikelrabatt -1.
        /// Example: other conditions numbered 1, 2, 3 and neither discount at the start give
        /// Auftragsrabatt 4 and Artikelrabatt 5.
        /// </summary>
        private void _TrageLfdNrFuerAuftragsUndArtikelrabatt(ServerParameter parameter, List<Akek> akekListe)
        {
            // A null or empty list leaves nothing to number.
            if (!_SindKonditionenGueltig(akekListe)) return;

            // The maximum also includes the two discount entries' own current numbers and is never
            // below 0.
            var letzteLfdNr = _ErmittleDieLetzteLfdNrAus(akekListe);
            var istEinkaufsKonditionenVorhanden = _IstEinkaufsKonditionenVorhanden(akekListe);

            var auftragraba = akekListe.FirstOrDefault(x => x.akek_key_raba == (short) RabattartenEnum.Auftragsrabatt);
            if (auftragraba != null)
            {
                // Because of the pre-increment, the order discount takes the number directly after
                // the maximum and the article discount takes the next one.
                auftragraba.akek_lfdnr = !auftragraba.akek_anfang && istEinkaufsKonditionenVorhanden
                                             ? ++letzteLfdNr
                                             : 0;
            }

            var artikelraba = akekListe.FirstOrDefault(x => x.akek_key_raba == (short) RabattartenEnum.Artikelrabatt);
            if (artikelraba != null)
            {
                artikelraba.akek_lfdnr = !artikelraba.akek_anfang && istEinkaufsKonditionenVorhanden
                                             ? ++letzteLfdNr
                                             : -1;
            }
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SpeichereZusatzrabatte(ServerParameter parameter, int keyLief, int keyAgru, int bestellnummer, ErweiterteZusatzrabatte zusatzrabatte)
        {
            // The work is handed over as a delegate, so it runs with the database access of the
            // transaction that DbSession opens.
            var fehler = DbSession.FuehreInTransaktionAus(_SpeichereZusatzrabatteInTransaktion(parameter, keyLief, keyAgru, bestellnummer, zusatzrabatte));
            if (fehler.HatFehler())
            {
                // Failures are only logged at Debug level and are then returned to the caller.
                LogSchreiber.SchreibeLogEintrag(LogLevel.Debug, fehler.ToString(), parameter.UserId);  
            }

            return fehler;
        }
        /// <summary>
        /// Captures the arguments in a closure; nothing runs until the transaction invokes it with
        /// its IDbZugriff.
        /// </summary>
        protected Func<IDbZugriff, FehlerObjekt> _SpeichereZusatzrabatteInTransaktion(ServerParameter parameter, int keyLief, int keyAgru, int bestellnummer, ErweiterteZusatzrabatte zusatzrabatte)
        {
            return dbZugriff => _SpeichereZusatzrabatteFuer(parameter, keyLief, keyAgru, bestellnummer, zusatzrabatte, dbZugriff);
        }

        private FehlerObjekt _SpeichereZusatzrabatteFuer(ServerParameter parameter, int keyLief, int keyAgru, int bestellnummer, ErweiterteZusatzrabatte zusatzrabatte, IDbZugriff dbZugriff)
        {
            // Rebinds this instance, the Bkop service and the key generator to the transaction's
            // database access before any read or write.
            InitialisiereImplementation(dbZugriff);

            var fehler = new FehlerObjekt();

            // The order discount is handled when an order number is given or AufrufeVonAnb is set;
            // in the latter case it runs even with bestellnummer 0.
            if (bestellnummer > 0 || zusatzrabatte.AufrufeVonAnb)
                fehler = _AktualisiereAuftragsrabatt(parameter, keyLief, bestellnummer, zusatzrabatte, zusatzrabatte.AufrufeVonAnb);

            // An error on the order discount stops processing, so the article discount is not
            // written.
            if (fehler.HatFehler())
                return fehler;

            // In the same way, the article discount needs keyAgru above 0 unless AufrufeVonAnb is
            // set.
            if (keyAgru > 0 || zusatzrabatte.AufrufeVonAnb)
                fehler = _AktualisiereArtikelRabatt(parameter, keyLief, keyAgru, zusatzrabatte, zusatzrabatte.AufrufeVonAnb);

            return fehler;
        }
        private FehlerObjekt _AktualisiereAuftragsrabatt(ServerParameter parameter, int keyLief, int bestnr, ErweiterteZusatzrabatte zusatzrabatte, bool aufrufeVonAnb)
        {
            // Passes null for the article group, so the order-number filter is chosen. The
            // discount is additive unless the summation kind is Multiplikativ.
            var fehler = _AktualisiereRabatt(parameter,
                                             keyLief, 
                                             default(int?),
                                             bestnr,
                                             zusatzrabatte.Auftragsrabatt,
                                             zusatzrabatte.SummierungsArtAuftrag != RabattSummierungsArt.Multiplikativ,
                                             zusatzrabatte.AuftragsrabattAmAnfang,
                                             aufrufeVonAnb
                                             );

            return fehler;
        }

        private FehlerObjekt _AktualisiereArtikelRabatt(ServerParameter parameter, int keyLief, int keyAgru, ErweiterteZusatzrabatte zusatzrabatte, bool aufrufeVonAnb)
        {
            // Passes null for the order number, so the article-group filter is chosen, with the
            // same additive rule as for the order discount.
            return _AktualisiereRabatt(parameter, 
                                       keyLief,
                                        keyAgru,
                                        default(int?),
                                        zusatzrabatte.Artikelrabatt,
                                        zusatzrabatte.SummierungsArtArtikel != RabattSummierungsArt.Multiplikativ,
                                        zusatzrabatte.ArtikelrabattAmAnfang,
                                        aufrufeVonAnb);
            
        }

        /// <summary>
        /// Loads the matching existing conditions, then either updates the first one or creates a
        /// new one, normalises its sequence number and saves it only if its status changed. With no
        /// existing condition and a discount of 0, nothing is created and an empty FehlerObjekt is
        /// returned.
        /// </summary>
        private FehlerObjekt _AktualisiereRabatt(ServerParameter parameter, int keyLief, int? keyAgru, int? bestnr, decimal rabatt, bool rabattAdditiv, 
                bool rabattAnfang, bool aufrufeVonAnb)
        {
            var vorhandenArtikelRabatte = HoleAlleFuerFilter(parameter, _ErstelleFilterFuerVorhandenenRabatt(keyLief, keyAgru, bestnr, aufrufeVonAnb));

            if (!_RabattExistiertBereits(vorhandenArtikelRabatte) && rabatt == 0)
                return new FehlerObjekt();

            // Only the first existing match is updated; further matches are left untouched.
            _AktuelleRabattKondition = _RabattExistiertBereits(vorhandenArtikelRabatte)
                                                   ? _SetzeVorhandenenArtikelRabatt(vorhandenArtikelRabatte.FirstOrDefault(),
                                                                                    rabatt, rabattAdditiv, rabattAnfang,
                                                                                    keyAgru, bestnr)
                                                   : _ErstelleRabattAus(parameter, keyLief, keyAgru, bestnr, rabatt,
                                                                        rabattAdditiv, rabattAnfang);

            // Must run before the status check below, because it can itself mark the condition as
            // changed.
            _PasseDieLfdNrFuerAuftragsUndArtikelrabattAn(_AktuelleRabattKondition);

            // An unchanged condition is not saved and counts as success.
            return _AktuelleRabattKondition.Status != ElementStatus.Unveraendert
                       ? Speichere(parameter, _AktuelleRabattKondition)
                       : new FehlerObjekt();
        }

        /// <summary>
        /// For conditions marked akek_anfang, forces akek_lfdnr to 0 for Auftragsrabatt and to -1
        /// for Artikelrabatt, the same values the numbering methods assign. Other kinds are
        /// ignored, and entries not at the start keep their number.
        /// </summary>
        private void _PasseDieLfdNrFuerAuftragsUndArtikelrabattAn(Akek kondition)
        {
            if (kondition.akek_key_raba != (short) RabattartenEnum.Artikelrabatt && kondition.akek_key_raba != (short) RabattartenEnum.Auftragsrabatt) return;
            if (kondition.akek_key_raba == (short) RabattartenEnum.Auftragsrabatt && kondition.akek_anfang && kondition.akek_lfdnr != 0)
            {
                kondition.akek_lfdnr = 0;
                // New and UnveraendertAktualisieren statuses are kept, and any other status
                // becomes Geaendert so the change gets saved. Example: an existing Auftragsrabatt
                // with status Unveraendert and lfdnr 4 that moves to the start gets lfdnr 0 and
                // status Geaendert.
                kondition.Status = kondition.Status != ElementStatus.Neu && kondition.Status != ElementStatus.UnveraendertAktualisieren
                                       ? ElementStatus.Geaendert
                                       : kondition.Status;
            }
            if (kondition.akek_key_raba == (short) RabattartenEnum.Artikelrabatt && kondition.akek_anfang && kondition.akek_lfdnr != -1)
            {
                kondition.akek_lfdnr = -1;
                kondition.Status = kondition.Status != ElementStatus.Neu && kondition.Status != ElementStatus.UnveraendertAktualisieren
                                       ? ElementStatus.Geaendert
                                       : kondition.Status;
            }
        }

        /// <summary>
        /// Null and empty both count as no existing condition.
        /// </summary>
        private bool _RabattExistiertBereits(IEnumerable<Akek> vorhandenArtikelRabatte)
        {
            return vorhandenArtikelRabatte != null && vorhandenArtikelRabatte.Any();
        }

        private Akek _SetzeVorhandenenArtikelRabatt(Akek artikelRabatt, decimal rabatt, bool rabattAdditiv, bool rabattAnfang, int? keyAgru, int? bestnr)
        {
            // akek_key_raba is always recomputed, but the status becomes Geaendert only when
            // rabatt, additiv or anfang differ from the stored values.
            artikelRabatt.akek_key_raba = _ErmittleKeyRaba(keyAgru, bestnr);

            if (artikelRabatt.akek_rabatt != rabatt || artikelRabatt.akek_additiv != rabattAdditiv || artikelRabatt.akek_anfang != rabattAnfang)
            {
                artikelRabatt.Status = ElementStatus.Geaendert;
                artikelRabatt.akek_rabatt = rabatt;
                artikelRabatt.akek_additiv = rabattAdditiv;
                artikelRabatt.akek_anfang = rabattAnfang;
            }

            return artikelRabatt;
        }

        /// <summary>
        /// Builds a new active condition with status Neu, valid from today's date, with a fresh key
        /// and with editor fields taken from the server parameter.
        /// </summary>
        private Akek _ErstelleRabattAus(ServerParameter parameter, int keyLief, int? keyAgru, int? bestnr, decimal rabatt, bool rabattAdditiv, bool rabattAnfang)
        {
            return new Akek
            {
                akek_key_akek = _SchluesselGenerator.HoleSchluesselFuer(parameter, "AKEK"),
                akek_mandant = parameter.Mandant,
                akek_key_lief = keyLief,
                akek_key_agru = keyAgru,
                akek_bestnr = bestnr,
                akek_aktiv = true,
                akek_rabatt = rabatt,
                akek_additiv = rabattAdditiv,
                akek_anfang = rabattAnfang,
                akek_datum_von = DatumsBereitsteller.Jetzt().Date,
                akek_editor = parameter.Editor,
                akek_editdat = DatumsBereitsteller.Jetzt(),
                akek_anlageeditor = parameter.Editor,
                akek_anlagedatum = DatumsBereitsteller.Jetzt(),
                akek_key_raba = _ErmittleKeyRaba(keyAgru, bestnr),
                Status = ElementStatus.Neu
            };
        }

        /// <summary>
        /// Returns Artikelrabatt for any article group other than null or 0. Otherwise it returns
        /// Auftragsrabatt for an order number other than null or 0, and 0 in the remaining cases.
        /// Examples: (5, null) gives Artikelrabatt, (null, 4711) gives Auftragsrabatt, and both (0,
        /// null) and (null, 0) give 0.
        /// </summary>
        private short _ErmittleKeyRaba(int? keyAgru, int? bestnr)
        {
            return keyAgru != 0 && keyAgru.HasValue
                       ? (short) RabattartenEnum.Artikelrabatt
                       : (short) (bestnr == 0 && bestnr.HasValue || !bestnr.HasValue ? 0 : (short) RabattartenEnum.Auftragsrabatt);
        }

        /// <summary>
        /// An article group takes precedence over an order number. The callers in this file always
        /// pass exactly one of them, so the exception is reached only when both are null.
        /// </summary>
        private IList<Filterkriterium> _ErstelleFilterFuerVorhandenenRabatt(int keyLief, int? keyAgru, int? bestnr, bool aufrufeVonAnb)
        {
            if(keyAgru.HasValue)
                return _ErstelleFilterFuerVorhandenenArtikelrabatt(keyLief, keyAgru.Value, aufrufeVonAnb);

            if(bestnr.HasValue)
                return _ErstelleFilterFuerVorhandenenAuftragsrabatt(keyLief, bestnr.Value, aufrufeVonAnb);

            throw new System.IO.InvalidDataException("Fehler beim Holen von Auftrags- oder Artikelrabatt aus den Ek-Konditionen. KeyAgru und BestNr sind ungültig.");
        }

        /// <summary>
        /// Matches the article discount for one supplier and article group that has no order
        /// number.
        /// </summary>
        private IList<Filterkriterium> _ErstelleFilterFuerVorhandenenArtikelrabatt(int keyLief, int keyAgru, bool aufrufeVonAnb)
        {
            var filter = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Akek>(Filtertyp.Equals, Operator.Gleich, a => a.akek_key_lief, keyLief),
                Filterkriterium.FilterkriteriumFuer<Akek>(Filtertyp.Equals, Operator.Gleich, a => a.akek_key_agru, keyAgru),
                Filterkriterium.FilterkriteriumFuer<Akek>(Filtertyp.Equals, Operator.IstNull, a => a.akek_bestnr, null),
                Filterkriterium.FilterkriteriumFuer<Akek>(Filtertyp.Equals, Operator.Gleich, a => a.akek_key_raba, RabattartenEnum.Artikelrabatt)
            };

            // Without AufrufeVonAnb, only conditions with akek_buchungsrabatt 0 are matched; with
            // it, either value of that flag can match.
            if (!aufrufeVonAnb)
            {
                filter.Add(Filterkriterium.FilterkriteriumFuer<Akek>(Filtertyp.Equals, Operator.Gleich, a => a.akek_buchungsrabatt, 0));
            }

            return filter;
        }

        /// <summary>
        /// Matches the order discount for one supplier and order number that has no article group.
        /// </summary>
        private IList<Filterkriterium> _ErstelleFilterFuerVorhandenenAuftragsrabatt(int keyLief, int bestnr, bool aufrufeVonAnb)
        {
            var filter = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Akek>(Filtertyp.Equals, Operator.Gleich, a => a.akek_key_lief, keyLief),
                Filterkriterium.FilterkriteriumFuer<Akek>(Filtertyp.Equals, Operator.Gleich, a => a.akek_bestnr, bestnr),
                Filterkriterium.FilterkriteriumFuer<Akek>(Filtertyp.Equals, Operator.IstNull, a => a.akek_key_agru, null),
                Filterkriterium.FilterkriteriumFuer<Akek>(Filtertyp.Equals, Operator.Gleich, a => a.akek_key_raba, RabattartenEnum.Auftragsrabatt)
            };
            // Same akek_buchungsrabatt rule as for the article discount filter.
            if (!aufrufeVonAnb)
            {
                filter.Add(Filterkriterium.FilterkriteriumFuer<Akek>(Filtertyp.Equals, Operator.Gleich, a => a.akek_buchungsrabatt, 0));
            }

            return filter;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public List<Akek> HoleFuerZuordnungen(ServerParameter serverParameter, IList<int> akezListe)
        {
            // Null or empty input returns an empty list without a database call.
            if (akezListe == null || !akezListe.Any())
                return new List<Akek>();

            var akez = String.Join(", ", akezListe);
            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Equals, Operator.SelectIn, "akez_key_akez", akez);

            var konditionen = Mapper.HoleFuerZuordnungen(serverParameter, filter);
            // Matching rows are merged and renumbered before they are returned.
            return ZusammenfassenDerKonditionen(serverParameter, konditionen) ?? new List<Akek>();
        }

        /// <summary>
        /// Merges rows that share akek_key_akek and akek_version into one condition, then renumbers
        /// the merged list starting after the highest akek_lfdnr of the unmerged input. Null input
        /// yields an empty list. The first row of each group is reused, so the caller's objects are
        /// changed.
        /// </summary>
        public List<Akek> ZusammenfassenDerKonditionen(ServerParameter serverParameter, List<Akek> konditionen)
        {
            var gruppierteKonditionen = new List<Akek>();

            if (konditionen != null)
            {
                foreach (var kondition in konditionen)
                {
                    _Uebernimm(gruppierteKonditionen, kondition);
                }

                var letzteLfdNr = _ErmittleDieLetzteLfdNrAus(konditionen);
                _TrageNeueLfdNrFuer(serverParameter, gruppierteKonditionen, letzteLfdNr);
            }

            return gruppierteKonditionen;
        }

        private void _Uebernimm(List<Akek> gruppierteKonditionen, Akek neueKondition)
        {
            // Rows match on both key and version, so two versions of the same key stay separate.
            var kondition = gruppierteKonditionen.FirstOrDefault(a => a.akek_key_akek == neueKondition.akek_key_akek && a.akek_version == neueKondition.akek_version);
            if (kondition == null)
            {
                gruppierteKonditionen.Add(neueKondition);
                return;
            }

            // Appends the duplicate's first KeyAkez entry to the kept row, so the duplicate's list
            // must have at least one entry.
            kondition.KeyAkez.Add(neueKondition.KeyAkez[0]);
        }

        /// <summary>
        /// Numbers all other conditions consecutively after letzteLfdNr, then the order discounts
        /// and then the article discounts, each in list order. Without other conditions, or for
        /// entries marked akek_anfang, order discounts get 0 and article discounts -1. Example:
        /// letzteLfdNr 3, two other conditions, and one order and one article discount not at the
        /// start give 4, 5, 6, 7.
        /// </summary>
        private void _TrageNeueLfdNrFuer(ServerParameter serverParameter, List<Akek> konditionen, int letzteLfdNr)
        {
            if (!_SindKonditionenGueltig(konditionen)) return;

            var istEinkaufsKonditionenVorhanden = _IstEinkaufsKonditionenVorhanden(konditionen);

            if (istEinkaufsKonditionenVorhanden)
            {
                var konditionenVonEinkauf = konditionen.Where(x => x.akek_key_raba != (short) RabattartenEnum.Artikelrabatt && x.akek_key_raba != (short) RabattartenEnum.Auftragsrabatt);
                foreach (var kondition in konditionenVonEinkauf)
                    kondition.akek_lfdnr = ++letzteLfdNr;
            }

            var auftragskonditionen = konditionen.Where(x => x.akek_key_raba == (short) RabattartenEnum.Auftragsrabatt);
            if (auftragskonditionen != null && auftragskonditionen.Any())
                foreach (var kondition in auftragskonditionen)
                    kondition.akek_lfdnr = !kondition.akek_anfang && istEinkaufsKonditionenVorhanden
                                               ? ++letzteLfdNr
                                               : 0;

            var artikelKonditionen = konditionen.Where(x => x.akek_key_raba == (short) RabattartenEnum.Artikelrabatt);
            if (artikelKonditionen != null && artikelKonditionen.Any())
                foreach (var kondition in artikelKonditionen)
                    kondition.akek_lfdnr = !kondition.akek_anfang && istEinkaufsKonditionenVorhanden
                                               ? ++letzteLfdNr
                                               : -1;
        }

        private bool _IstEinkaufsKonditionenVorhanden(IEnumerable<Akek> konditionen)
        {
            // Other conditions are all those whose akek_key_raba is neither Artikelrabatt nor
            // Auftragsrabatt, including 0.
            var konditionenVonEinkauf = konditionen.Where(x => x.akek_key_raba != (short) RabattartenEnum.Artikelrabatt && x.akek_key_raba != (short) RabattartenEnum.Auftragsrabatt);
            return konditionenVonEinkauf.Any();
        }

        /// <summary>
        /// Returns 0 for a null or empty list and clamps a negative maximum to 0, so -1 markers
        /// never lower the starting point. Example: the numbers -1, 0, 0 give 0, and the numbers
        /// -1, 2 give 2.
        /// </summary>
        private int _ErmittleDieLetzteLfdNrAus(List<Akek> konditionen)
        {
            if (!_SindKonditionenGueltig(konditionen)) return 0;

            var letzteLfdNr = konditionen.Max(k => k.akek_lfdnr);

            return letzteLfdNr < 0 ? 0 : letzteLfdNr;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Akek> HoleKonditionenFuerWe(ServerParameter parameter,
            KonditionFilterParameter filterParameter)
        {
            try
            {
                return Mapper.HoleKonditionenFuerWe(parameter, filterParameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter == null ? String.Empty : parameter.UserId);
                // Failures are logged and yield an empty collection.
                return new ObservableCollection<Akek>();
            }
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public List<Akek> SpeichereNeueKonditionen(ServerParameter parameter, List<Akek> konditionen)
        {
            // The list is returned with the keys and statuses set while saving; the FehlerObjekt
            // from SpeichereListe is not passed on.
            _SpeichereNeueKonditionen(parameter, konditionen);
            return konditionen;
        }

        private void _SpeichereNeueKonditionen(ServerParameter parameter, IList<Akek> konditionen)
        {
            // Non-new conditions without a key get one here, but only conditions with status Neu
            // are then saved, and those receive their keys inside SpeichereListe.
            _TrageSchluesselInKonditionenEin(parameter, konditionen);
            SpeichereListe(parameter, konditionen.Where(k => k.Status == ElementStatus.Neu).ToList());
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public List<Akek> SpeichereKonditionenVonAuftragsbearbeitung(ServerParameter parameter, List<Akek> konditionen)
        {
            // The three steps must run in this order: statuses are reset first, saving fills
            // _KonditionenNachAenderungDerEigenschaftAktiv, and the version lookup reads that list
            // after the rows are written.
            _SetzeStatusDerKonditionenZurueck(konditionen);
            _SpeichereKonditionen(parameter, konditionen);
            _TrageVersionnummerEinFuer(parameter, konditionen);
            return konditionen;
        }

        private void _SetzeStatusDerKonditionenZurueck(IEnumerable<Akek> konditionen)
        {
            // Every condition except new and UnveraendertAktualisieren ones is set to Unveraendert
            // before the next step re-marks the non-new ones.
            konditionen.Where(k => k.Status != ElementStatus.Neu && k.Status != ElementStatus.UnveraendertAktualisieren)
                       .ToList().Each(k => k.Status = ElementStatus.Unveraendert);
        }

        private void _SpeichereKonditionen(ServerParameter parameter, IList<Akek> konditionen)
        {
            // Reset on each call, so keys from a previous call are not reused for the version
            // lookup.
            _KonditionenNachAenderungDerEigenschaftAktiv = new List<int>();
            _AktualisiereKonditionenNachAenderungDerEigenschaftAktiv(konditionen);
            _TrageSchluesselInKonditionenEin(parameter, konditionen);
            SpeichereListe(parameter, konditionen);
        }

        private void _AktualisiereKonditionenNachAenderungDerEigenschaftAktiv(IEnumerable<Akek> konditionen)
        {
            konditionen.Where(k => k.Status != ElementStatus.Neu)
                       .ToList().Each(_AktualisiereKonditionNachAenderungDerEigenschaftAktiv);
        }

        /// <summary>
        /// A condition not yet flagged with akek_buchungsrabatt becomes a new record: key and
        /// version are set to 0, so SpeichereListe draws a fresh key and saves it as new. An
        /// already flagged condition keeps its key, is recorded for the later version lookup and is
        /// saved as changed. In both cases akek_aktiv_original is copied from akek_aktiv.
        /// </summary>
        private void _AktualisiereKonditionNachAenderungDerEigenschaftAktiv(Akek kondition)
        {
            if (!kondition.akek_buchungsrabatt)
            {
                kondition.akek_key_akek = 0;
                kondition.akek_version = 0;
                kondition.akek_buchungsrabatt = true;
                kondition.akek_aktiv_original = kondition.akek_aktiv;
                kondition.Status = ElementStatus.Neu;
                return;
            }

            _KonditionenNachAenderungDerEigenschaftAktiv.Add(kondition.akek_key_akek);
            kondition.akek_buchungsrabatt = true;
            kondition.akek_aktiv_original = kondition.akek_aktiv;
            kondition.Status = ElementStatus.Geaendert;
        }

        private void _TrageVersionnummerEinFuer(ServerParameter parameter, List<Akek> konditionen)
        {
            // There is nothing to look up when no existing conditions were updated.
            if (!_KonditionenNachAenderungDerEigenschaftAktiv.Any()) return;

            // Reloads the updated rows by key, so the caller's objects receive the version numbers
            // now stored for them.
            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Equals, Operator.SelectIn, "akek_key_akek",
                                                             String.Join(",",
                                                                         _KonditionenNachAenderungDerEigenschaftAktiv));

            var geaenderteKonditionen = HoleAlleFuerFilter(parameter, filter);

            foreach (var suchkondition in geaenderteKonditionen)
            {
                var kondition = konditionen.FirstOrDefault(k => k.akek_key_akek == suchkondition.akek_key_akek);
                if (kondition != null)
                    kondition.akek_version = suchkondition.akek_version;
            }
        }

        private void _TrageSchluesselInKonditionenEin(ServerParameter parameter, IEnumerable<Akek> konditionen)
        {
            // Only non-new conditions with key 0 are keyed here; new ones get their keys in
            // SpeichereListe.
            foreach (var kondition in konditionen.Where(k => k.akek_key_akek == 0 && k.Status != ElementStatus.Neu))
                kondition.akek_key_akek = _SchluesselGenerator.HoleSchluesselFuer(parameter, "AKEK");
        }

        private bool _SindKonditionenGueltig(IEnumerable<Akek> konditionen)
        {
            return konditionen != null && konditionen.Any();
        }

        /// <summary>
        /// Saves the given list and then refreshes akek_version on each object from the stored
        /// rows; the save's FehlerObjekt is not returned.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public List<Akek> SpeichereKonditionen(ServerParameter parameter, List<Akek> konditionen)
        {
            SpeichereListe(parameter, konditionen);
            _TrageNeueVersionnummerEinFuer(parameter, konditionen);
            return konditionen;
        }

        private void _TrageNeueVersionnummerEinFuer(ServerParameter parameter, List<Akek> konditionen)
        {
            // Uses every condition's key, including keys with no stored row; only rows found by
            // the query update a version.
            var konditionskeys = konditionen.Select(x => x.akek_key_akek);
            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Equals, Operator.SelectIn, "akek_key_akek",
                                                             String.Join(",", konditionskeys));

            var geaenderteKonditionen = HoleAlleFuerFilter(parameter, filter);

            foreach (var suchkondition in geaenderteKonditionen)
            {
                var kondition = konditionen.FirstOrDefault(k => k.akek_key_akek == suchkondition.akek_key_akek);
                if (kondition != null)
                    kondition.akek_version = suchkondition.akek_version;
            }
        }
    }
}
