using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Dieser Client stellt die Methoden zur Verwaltung der Aufträge bereit.
    /// </summary>
    public class BkopImplementation : ImplementationenBasis<Bkop, IBkopMapper>, IBkopService
    {

        #region Properties

        private readonly ISchluesselGeneratorBasis _SchluesselGeneratorBasis;
        private readonly ISaisImplementation       _SaisImplementation;

        private IWinWaResourcenManager _ResourcenManager;
        private ServerParameter        _ServerParameter;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BkopImplementation"/> Klasse.
        /// </summary>
        public BkopImplementation()
            : this(DatenMapperFabrikImplementationenBuchungen.Erzeuge<IBkopMapper>(), new SaisImplementation(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BkopImplementation"/> Klasse.
        /// </summary>
        /// <param name="mapper">Der zu verwendende IBkopMapper</param>
        /// <param name="sessionFactory">Die Session</param>
        public BkopImplementation(IBkopMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
            _SaisImplementation       = new SaisImplementation();
            _SchluesselGeneratorBasis = DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BkopImplementation"/> Klasse.
        /// </summary>
        /// <param name="mapper">Der zu verwendende IBkopMapper.</param>
        /// <param name="saisImplementation">Der zu verwendende ISaisImplementation.</param>
        /// <param name="schluesselGeneratorBasis">Der zu verwendende ISchluesselGeneratorBasis.</param>
        public BkopImplementation(IBkopMapper mapper, ISaisImplementation saisImplementation, ISchluesselGeneratorBasis schluesselGeneratorBasis)
            : base(mapper)
        {
            // The season and key-generator dependencies are dereferenced by
            // InitialisiereImplementation, ErstelleNeuenAuftrag and Speichere; the constructor with
            // a session factory builds the default ones.
            _SaisImplementation       = saisImplementation;
            _SchluesselGeneratorBasis = schluesselGeneratorBasis;
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Speichert den übergebenen Auftrag, sofern dessen Auftragsnummer noch nicht vergeben ist.
        /// Vor dem Speichern wird eine neue Bestellnummer in den Auftrag geschrieben.
        /// </summary>
        /// <param name="parameter">Die Server-Parameter.</param>
        /// <param name="element">Der zu speichernde Datensatz</param>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt Speichere(ServerParameter parameter, Bkop element)
        {
            // Stored before the resource manager is created, because _ErstelleResourceManager
            // reads the language from this field. It also stays set on the instance after the
            // call.
            _ServerParameter = parameter;
            // Must run before the duplicate check, since _FehlerObjekt reads its message from
            // _ResourcenManager.
            _ErstelleResourceManager();
            // The duplicate check runs before a new order key is requested, so a rejected order
            // never takes a value from the key generator.
            if (_DieAuftragsnummerIstVergeben(parameter, element.bkop_auftragsnr))
                return _FehlerObjekt();
            // Any bkop_bestnr already set on the element is overwritten here. The base save
            // therefore always stores the freshly generated key.
            _SchreibeNeueBestellnummerInDenAuftrag(parameter, element);
            return base.Speichere(parameter, element);
        }

        /// <summary>
        /// Setzt das Statusfeld der Bestellung bkop_statusbest auf 2 (Bestellt) und das Druckdatum
        /// </summary>
        /// <param name="serverParameter">die Server Parameter</param>
        /// <param name="bestNrListe">Liste der zu aktualisierenden Datensätze</param>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SetzeStatusAufBestelltUndDruckDatum(ServerParameter serverParameter, List<int> bestNrListe)
        {
            // The list is passed through unchanged. How an empty list or unknown numbers are
            // handled is decided entirely by the mapper.
            return Mapper.SetzeStatusAufBestelltUndDruckDatum(serverParameter, bestNrListe);
        }

        /// <summary>
        /// Aktualisiert die Auftragssaison
        /// </summary>
        /// <param name="serverParameter">die Server Parameter</param>
        /// <param name="saison">Die zuzuweisende Saison.</param>
        /// <param name="bestellNummern">Auftragsliste</param>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt AktualisiereAuftragsSaison(ServerParameter serverParameter, int saison, IList<int> bestellNummern)
        {
            // The season is written as passed. It is not checked against the season table here.
            return Mapper.AktualisiereAuftragsSaison(serverParameter, saison, bestellNummern);
        }

        /// <summary>
        /// Setzt das Statusfeld der Bestellung bkop_statusbest auf 2 (Bestellt)
        /// </summary>
        /// <param name="serverParameter">die Server Parameter</param>
        /// <param name="bestNrListe">Liste der Auftragsnummern</param>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SetzeStatusAufBestellt(ServerParameter serverParameter, List<int> bestNrListe)
        {
            return Mapper.SetzeStatusAufBestellt(serverParameter, bestNrListe);
        }
        #endregion

        #region IInitialisierung Members

        /// <summary>
        /// Diese Methode besorgt alle Ressourcen, die von der konkreten Implementation benötigt werden
        /// </summary>
        /// <param name="dbZugriff">Die Session, die von der Instanz zu verwenden sein soll.</param>
        public override void InitialisiereImplementation(IDbZugriff dbZugriff)
        {
            base.InitialisiereImplementation(dbZugriff);
            // The dependencies receive the same database access as this instance, so season lookup
            // and key generation run on the same session.
            _SaisImplementation.InitialisiereImplementation(dbZugriff);
            _SchluesselGeneratorBasis.Initialisiere(dbZugriff);
        }

        #endregion

        #region Suche

        /// <summary>
        /// Holt den Lieferantenschlüssel der letzten Bestellung für den übergebenen Schlüssel.
        /// </summary>
        /// <param name="keyAgru">Der Schlüssel, für den die letzte Bestellung gesucht wird.</param>
        /// <param name="parameter">Die ServerParameter des aktuellen Clients, von dem diese Anfrage kommt.</param>
        /// <returns>Der Lieferantenschlüssel der letzten Bestellung oder null.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public int? HoleKeyLiefDerLetztenBestellungFuer(ServerParameter parameter, int keyAgru)
        {
            return Mapper.HoleKeyLiefDerLetztenBestellungFuer(parameter, keyAgru);
        }

        /// <summary>
        /// Methode zum Filtern aller Bkop-Objekte, welche mit dem aktuellen offenen
        /// Auftrag zusammenhängen
        /// </summary>
        /// <param name="parameter">Die übergebenen Parameter.</param>
        /// <param name="keyLief">Der übergebene Lieferant.</param>
        /// <param name="bkopBeig">Die Beleigdungsart.</param>
        /// <param name="keyFiliLieferort">Die Lieferortfiliale.</param>
        /// <returns>Auftragskopf falls gefunden, null in den anderen Fällen.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Bkop SucheOffenenAuftrag(ServerParameter parameter, int keyLief, string bkopBeig, int? keyFiliLieferort)
        {
            var liste = Mapper.SucheOffenenAuftrag(parameter, keyLief, bkopBeig, keyFiliLieferort);
            // A null or empty result gives null. When several orders match, only the first in the
            // order the mapper returns is used.
            return liste != null ? liste.FirstOrDefault() : null;
        }
        #endregion

        #region Deklaration der Operations im Service Inteface IBkopService

        /// <summary>
        /// Holt den zuletzt bearbeiteten, offenen Auftrag.
        /// </summary>
        /// <param name="parameter">Server-Parameter.</param>
        /// <param name="keyLief">KEY des Lieferanten.</param>
        /// <returns>den gesuchten Bkop.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Bkop HoleJuengstenOffenenAuftrag(ServerParameter parameter, int keyLief)
        {
            return Mapper.HoleJuengstenOffenenAuftrag(parameter, keyLief);
        }

        /// <summary>
        /// Hole die letzte Auftragsnummer.
        /// </summary>
        /// <param name="serverParameter">Server Parameter</param>
        /// <param name="auftragsnummer">Die Auftragsnummer.</param>
        /// <returns>Die letzte Auftragsnummer.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public string HoleLetzteAuftragsnummer(ServerParameter serverParameter, string auftragsnummer)
        {
            return Mapper.HoleLetzteAuftragsnummer(serverParameter, auftragsnummer);
        }

        /// <summary>
        /// Hole alle Auftragsnummern.
        /// </summary>
        /// <param name="serverParameter">Server Parameter</param>
        /// <param name="auftragsnummer">Die Auftragsnummer.</param>
        /// <returns>Liste von Auftragsnummern.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<string> HoleAuftragsnummern(ServerParameter serverParameter, string auftragsnummer)
        {
            return Mapper.HoleAuftragsnummern(serverParameter, auftragsnummer);
        }

        /// <summary>
        /// Erzeugt einen neuen offenen Auftrag unter Verwendung der übergebenen Lieferanten- und Vertreterschlüssel.
        /// </summary>
        /// <param name="parameter">Die ServerParameter des aktuellen Clients, von dem die Anfrage stammt.</param>
        /// <param name="keyLief">Gültiger Schlüssel eines Lieferanten.</param>
        /// <param name="keyVert">Gültiger Schlüssel eines Vertreters.</param>
        /// <returns>Der neue Auftrag.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Bkop ErstelleNeuenAuftrag(ServerParameter parameter, int keyLief, int? keyVert)
        {
            // The order is only built here, not stored. Status Neu marks it for insertion, and
            // bkop_bestnr stays unset until Speichere assigns it.
            return new Bkop
                   {
                       bkop_bestart    = (byte)BkopBkopBestart.Klassisch,
                       bkop_bestellt   = DatumsBereitsteller.Jetzt(),
                       bkop_statusbest = (byte)BkopBkopStatusbest.Offen,
                       bkop_statuswe   = (byte)BkopBkopStatuswe.Offen,
                       bkop_key_lief   = keyLief,
                       bkop_beig       = "S",
                       bkop_key_saison = _HoleSaison(parameter),
                       bkop_auftragsnr = _HoleNeueAuftragsnummer(parameter),
                       bkop_key_vert   = keyVert,
                       Status          = ElementStatus.Neu
                   };
        }

        /// <summary>
        /// Erzeugt einen neuen offenen Auftrag unter Verwendung der übergebenen Lieferanten- und Vertreterschlüssel.
        /// </summary>
        /// <param name="parameter">Die ServerParameter des aktuellen Clients, von dem die Anfrage stammt.</param>
        /// <param name="keyLief">Gültiger Schlüssel eines Lieferanten.</param>
        /// <param name="keyVert">Gültiger Schlüssel eines Vertreters.</param>
        /// <param name="auftragsnummerPraefix">Auftragsnummernpraefix.</param>
        /// <returns>Der neue Auftrag.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Bkop ErstelleNeuenAuftragMitPraefix(ServerParameter parameter, int keyLief, int? keyVert, string auftragsnummerPraefix)
        {

            // The free-number search only looks at the bare number, not the prefixed one. With
            // prefix "EU" and free number "1043", the result is "EU1043", whether or not "EU1043"
            // already exists.
            var neuerAuftrag = ErstelleNeuenAuftrag(parameter, keyLief, keyVert);
            // A null or empty prefix leaves the order exactly as ErstelleNeuenAuftrag built it.
            if (String.IsNullOrEmpty(auftragsnummerPraefix))
                return neuerAuftrag;

            neuerAuftrag.bkop_auftragsnr           = String.Format("{0}{1}", auftragsnummerPraefix, neuerAuftrag.bkop_auftragsnr);
            return neuerAuftrag;
        }

        /// <summary>
        /// Aktualisiert BKOP_STATUSWE sowie ggf. AUFTRAGSNR_LIEF und HINWEIS.
        /// </summary>
        /// <param name="serverParameter">die Server-Parameter.</param>
        /// <param name="bestNr">Schlüssel der zu aktualisierenden Bestellung.</param>
        /// <param name="statusWe">Zu aktualisierender Wareneingangsstatus.</param>
        /// <param name="auftragsNrLieferant">Aktualisierter Auftragsnummer des Lieferanten.</param>
        /// <param name="hinweis">Änderung des Hinweises zur Bestellung.</param>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public void AktualisiereMitStatusWeUndAuftragsNrLieferant(ServerParameter serverParameter, int bestNr, byte statusWe, string auftragsNrLieferant, string hinweis)
        {
            // No result is returned, so failures only reach the caller as exceptions from the
            // mapper.
            Mapper.AktualisiereMitStatusWeUndAuftragsNrLieferant(serverParameter, bestNr, statusWe, auftragsNrLieferant, hinweis);
        }

        /// <summary>
        /// Aktualisiert die Bemerkung einer Bestellung.
        /// </summary>
        /// <param name="serverParameter">Server-Parameter.</param>
        /// <param name="bestellNr">Bestellnummer.</param>
        /// <param name="bemerkung">Neue Bemerkung zum Auftrag.</param>
        /// <returns>Resultat der Aktion.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IEnumerable<Fehler> AktualisiereBemerkung(ServerParameter serverParameter, int bestellNr, string bemerkung)
        {
            return Mapper.AktualisiereBemerkung(serverParameter, bestellNr, bemerkung);
        }

        /// <summary>
        /// Aktualisiert die Art der EDI-PDF-Erstellung einer Bestellung.
        /// </summary>
        /// <param name="serverParameter">Server-Parameter.</param>
        /// <param name="bestellNr">Bestellnummer.</param>
        /// <param name="artEdiPdf">Art der Pdf-Erstellung.</param>
        /// <returns>Resultat der Aktion.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IEnumerable<Fehler> AktualisiereArtEdiPdf(ServerParameter serverParameter, int bestellNr, byte? artEdiPdf)
        {
            // A null artEdiPdf is passed on as is.
            return Mapper.AktualisiereArtEdiPdf(serverParameter, bestellNr, artEdiPdf);
        }
        #endregion

        #region Aktionen

        private void _ErstelleResourceManager()
        {
            _ResourcenManager = WinWaResourcenManager.ErstelleResourcenManager(_ServerParameter.Sprache);
        }

        private void _SchreibeNeueBestellnummerInDenAuftrag(ServerParameter parameter, Bkop element)
        {
            // The table name "bkop" selects which counter the key generator advances. Each call
            // uses up one value.
            element.bkop_bestnr = _SchluesselGeneratorBasis.HoleSchluesselFuer(parameter, "bkop");
        }

        private FehlerObjekt _FehlerObjekt()
        {
            // The same localized text is passed as both arguments of FehlerObjekt.
            var fehlertext = _ResourcenManager["Auftragsnummer_bereits_vorhanden"];
            return new FehlerObjekt(fehlertext, fehlertext);
        }

        private bool _DieAuftragsnummerIstVergeben(ServerParameter parameter, string auftragsnummer)
        {
            var trefferliste = Mapper.HoleBkopFuer(parameter, auftragsnummer);
            // A null result from the mapper counts as "not taken", the same as an empty list.
            return (trefferliste != null) && trefferliste.Any();
        }
        #endregion

        #region HelperMethoden

        private short? _HoleSaison(ServerParameter parameter)
        {
            var sais = _SaisImplementation.ErmittleSaisonBeiNeuanlage(parameter);
            // The season key is nullable, and a null key passes through unchanged into
            // bkop_key_saison.
            return sais.sais_key_saison;
        }

        private string _HoleNeueAuftragsnummer(ServerParameter parameter)
        {
            // Only the first entry of the list is read. The mapper is expected to return the
            // largest bkop_bestnr first.
            IList<Bkop> bkopListe           = Mapper.HoleDieGroessteBestellnummer(parameter);
            var         maxBestellnummer    = _ErmittleMaxBestellnummer(bkopListe);
            // The search starts at the largest order key, but it checks the order-number strings.
            // The two number ranges are linked only by this starting point.
            var         ersteFreieNummer    = _SucheDieErsteFreieAuftragsnummer(parameter, maxBestellnummer);
            return ersteFreieNummer;
        }

        private static int _ErmittleMaxBestellnummer(IList<Bkop> bkopListe)
        {
            // With no orders, counting starts from 0, so the first number tried is "1".
            if ((bkopListe == null) || !bkopListe.Any())
                return 0;
            return bkopListe[0].bkop_bestnr;
        }

        /// <summary>
        /// Ermittelt die erste freie Auftragsnummer nach der übergebenen Bestellnummer.
        /// </summary>
        /// <param name="parameter">Server Parameter</param>
        /// <param name="maxBestellnummer">Die größte vorhandene Bestellnummer.</param>
        /// <returns>Die erste freie Auftragsnummer.</returns>
        private string _SucheDieErsteFreieAuftragsnummer(ServerParameter parameter, int maxBestellnummer)
        {
            // The loop increments before the first check, so the returned number is always greater
            // than maxBestellnummer. Example: max key 1041 with "1042" taken gives "1043". Each
            // step costs one database query.
            do
            {
                maxBestellnummer++;
            } while (_DieAuftragsnummerIstVergeben(parameter, maxBestellnummer.ToString(CultureInfo.InvariantCulture)));

            return maxBestellnummer.ToString(CultureInfo.InvariantCulture);
        }
        #endregion

        /// <summary>
        /// Aktualisiert die Bearbeitungsmerkmale BEST_DATEI und/oder AUFTRAGSNR_LIEF.
        /// </summary>
        /// <param name="serverParameter">Server-Parameter.</param>
        /// <param name="bestNr">Bestellnummer (keine Livenummer).</param>
        /// <param name="bestDatei">Dateiname.</param>
        /// <param name="auftragsNr">Auftragsnummer des Lieferanten.</param>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt AktualisiereEdiDateiInfos(ServerParameter serverParameter, int bestNr, string bestDatei, string auftragsNr)
        {
            return Mapper.AktualisiereEdiDateiInfos(serverParameter, bestNr, bestDatei, auftragsNr);
        }

        /// <summary>
        /// Holt den zugeordneten Bkop.
        /// </summary>
        /// <param name="parameter">Server-Parameter.</param>
        /// <param name="auftragsnummer">Auftragsnummer, dessen zugeordneter Bkop abgefragt werden soll.</param>
        /// <returns>Bkop-Objekt.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Bkop HoleBkopFuer(ServerParameter parameter, string auftragsnummer)
        {
            // When no order has this number, the result is null. A null list from the mapper is
            // not guarded here, unlike in _DieAuftragsnummerIstVergeben.
            return Mapper.HoleBkopFuer(parameter, auftragsnummer).FirstOrDefault();
        }

        /// <summary>
        /// Holt den Bkop per Bestellnummer.
        /// </summary>
        /// <param name="parameter">Server-Parameter.</param>
        /// <param name="bestellNr">Die zu ermittelnde Bestellnummer.</param>
        /// <returns>Bkop-Objekt.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Bkop HoleBkopFuerBestellnummer(ServerParameter parameter, int bestellNr)
        {
            var liste  = Mapper.HoleBkopFuerBestellnummer(parameter, bestellNr);
            // With several matches, only the first one is returned. With none, the result is null.
            return liste.FirstOrDefault();
        }

        /// <summary>
        /// Methode zum Filtern aller Bkop-Objekte, welche mit dem aktuellen offenen
        /// Auftrag zusammenhängen
        /// </summary>
        /// <param name="serverParameter">Die übergebenen Parameter.</param>
        /// <param name="keyLief">Der übergebene Lieferant.</param>
        /// <param name="bkopBeig">Zu verwendende Angabe der Beleigdung.</param>
        /// <param name="keyFiliLieferort">Die übergebene Lieferort-Filiale.</param>
        /// <param name="keySaison">Saison</param>
        /// <param name="keyVert">Nur von diesem Vertreter soll gesucht werden.</param>
        /// <returns>Auftragskopf falls gefunden; bei einem Fehler ein leerer Auftragskopf.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Bkop HoleJuengsteOffeneAuftragMitSaisonUndLieferort(ServerParameter serverParameter, int keyLief,
                                                                   string bkopBeig, int? keyFiliLieferort,
                                                                   int? keySaison, int? keyVert)
        {
            try
            {
                // A failure here never reaches the client as a fault. It is logged and turned into
                // an empty order.
                return Mapper.HoleJuengsteOffeneAuftragMitSaisonUndLieferort(serverParameter, keyLief, bkopBeig, keyFiliLieferort, keySaison, keyVert);
            }
            catch (Exception ex)
            {
                // A missing server parameter is logged with an empty user id, so logging itself
                // cannot fail on null.
                LogSchreiber.SchreibeException(ex, serverParameter == null ? String.Empty : serverParameter.UserId, "IPOS");
                // An empty Bkop comes back instead of null. Callers must check its fields, not
                // null, to tell a failure from a hit.
                return new Bkop();
            }
        }

        /// <summary>
        /// Aktualisiert den zugeordneten Lieferanten.
        /// </summary>
        /// <param name="serverParameter">Server Parameter</param>
        /// <param name="auftragsnummer">die Auftragsnummer.</param>
        /// <param name="keyLief">Der zu setzende Lieferant.</param>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt AktualisiereLieferant(ServerParameter serverParameter, string auftragsnummer, int keyLief)
        {
            return Mapper.AktualisiereLieferant(serverParameter, auftragsnummer, keyLief);
        }

        /// <summary>
        /// Aktualisiert den Auftrag.
        /// </summary>
        /// <param name="serverParameter">Die Server-Parameter.</param>
        /// <param name="bkop">Der zu bearbeitende Bkop.</param>
        /// <returns>FehlerObjekt  </returns> 
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt AktualisiereAuftrag(ServerParameter serverParameter, Bkop bkop)
        {
            try
            {
                // This calls the mapper directly, not Speichere. There is no duplicate-number
                // check, and no new bkop_bestnr is assigned.
                Mapper.Speichere(serverParameter, bkop);
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is returned as the error
                // message.
                return new FehlerObjekt(ex.ToString());
            }

            // An FehlerObjekt without text signals success.
            return new FehlerObjekt();
        }
    }
}
