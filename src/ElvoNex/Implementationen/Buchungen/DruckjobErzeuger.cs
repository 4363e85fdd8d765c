namespace ElvoNex.Implementationen.Buchungen
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ElvoNex.Datenzugriff;
    using ElvoNex.Datenzugriff.ParameterObjekte;
    using ElvoNex.GlobaleDefinitionen.Basis.Backend;
    using ElvoNex.Resourcen;

    using global::GlobaleDefinitionen;
    using global::GlobaleDefinitionen.Buchungen;
    using global::GlobaleDefinitionen.Extensions;

    /// <summary>
    /// Realisiert <see cref="IDruckjobErzeuger" />.
    /// </summary>
    public class DruckjobErzeuger : IDruckjobErzeuger
    {
        #region Felder

        /// <summary>
        /// Der <see cref="IDruckjobdatenErzeuger" />.
        /// </summary>
        private readonly IDruckjobdatenErzeuger _DruckjobdatenErzeuger;

        /// <summary>
        /// Der Ausfuehrer für die StoredProcedure 'ipos_buch_prnj_etiketten_create'.
        /// </summary>
        private readonly IAusfuehrerDruckjobsEtiketten _AusfuehrerDruckjobsEtiketten;

        /// <summary>
        /// Der Ausfuehrer für die StoredProcedure 'ipos_buch_prnj_kartei_create'.
        /// </summary>
        private readonly IAusfuehrerDruckjobsKarteikarten _AusfuehrerDruckjobsKarteikarten;

        /// <summary>
        /// Der Ausfuehrer für die StoredProcedure 'ipos_buch_prnj_etiketten_bestand_create'.
        /// </summary>
        private readonly IAusfuehrerDruckjobsEtikettenBestand _AusfuehrerDruckjobsEtikettenBestand;

        /// <summary>
        /// Der <see cref="IDjobMapper" />.
        /// </summary>
        private readonly IDjobMapper _DjobMapper;

        /// <summary>
        /// Die Aktuellen <see cref="ServerParameter" />.
        /// </summary>
        private ServerParameter _ServerParameter;

        /// <summary>
        /// Die buchungen.
        /// </summary>
        private IList<IBuchung> _Buchungen;

        /// <summary>
        /// Die Maximale Djob-Nr. des gesamten P_DJOB-Bestand.
        /// </summary>
        private int _MaxDjobNr;

        /// <summary>
        /// Der Drucktyp.
        /// </summary>
        private int _DruckTyp;

        /// <summary>
        /// Der Etikettentyp.
        /// </summary>
        private string _EtikettenTyp;

        /// <summary>
        /// Der Drucktyp der in der T_BUCH-Datenbank für Karteikarten festgelegt wurde.
        /// </summary>
        private const int _DruckTypKarteikarte = 3;

        /// <summary>
        /// Das Bestandsart welches in der T_BUCH-Datenbank für die StoredProcedure 'ipos_buch_prnj_etiketten_bestand_create' festgelegt wurde.
        /// </summary>
        private const int _BestandsArt = 2;
        #endregion

        #region Eigenschaften

        /// <summary>
        /// Legt fest, ob neue Druckjobs erstellt werden sollen.
        /// Auch beim löschen von alten Druckjobs müssen ggf. neue Druckjobs erstellt werden. Wenn beispielweise
        /// ein Bestand/Buchung vollständig geloescht wird, dann muessen alle EtikettenDruckJobs rausgelöscht werden.
        /// Ist ein Bestand/Buchung jedoch nur teilweise geloescht worden, dann muessen ggf. Etiketten neuverteilt werden.
        /// Dann wird dafür gesorgt, dass es nur eine Seite gibt wo ein Etiketten nicht vollgedruckt ist.
        /// Auf der Seite welche den neuen Druckjob mit positver Mengenänderung erhalten hat.
        /// </summary>
        /// <value>
        /// Die Neue Druckjob Erstellen.
        /// </value>
        public bool NeueDruckJobsErstellen { get; set; } = true;

        #endregion Eigenschaften

        #region Konstruktoren

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DruckjobErzeuger" /> Klasse.
        /// </summary>
        public DruckjobErzeuger()
            : this(
                new DruckjobdatenErzeuger(),
                new AusfuehrerDruckjobsEtiketten(),
                new AusfuehrerDruckjobsKarteikarten(),
                new AusfuehrerDruckjobsEtikettenBestand(),
                new DjobMapper())
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DruckjobErzeuger" /> Klasse.
        /// </summary>
        /// <param name="druckjobdatenErzeuger"> Der Druckjob Datenerzeuger.</param>
        /// <param name="ausfuehrerDruckjobsEtiketten">Ausfuehrer für die StoredProcedure 'ipos_buch_prnj_etiketten_create'</param>
        /// <param name="ausfuehrerDruckjobsKarteikarten">Ausfuehrer für die StoredProcedure 'ipos_buch_prnj_kartei_create'</param>
        /// <param name="ausfuehrerDruckjobsEtikettenBestand">Ausfuehrer für die StoredProcedure 'ipos_buch_prnj_etiketten_bestand_create'</param>
        /// <param name="djobMapper">Der <see cref="IDjobMapper" />.</param>
        public DruckjobErzeuger(
            IDruckjobdatenErzeuger druckjobdatenErzeuger,
            IAusfuehrerDruckjobsEtiketten ausfuehrerDruckjobsEtiketten,
            IAusfuehrerDruckjobsKarteikarten ausfuehrerDruckjobsKarteikarten,
            IAusfuehrerDruckjobsEtikettenBestand ausfuehrerDruckjobsEtikettenBestand,
            IDjobMapper djobMapper)
        {
            // Only stores the collaborators. Each one needs Initialisiere with a database access
            // before Erzeuge or ErzeugeEtikettenDruckJobsFuerBestand is called.
            _DruckjobdatenErzeuger = druckjobdatenErzeuger;
            _AusfuehrerDruckjobsEtiketten = ausfuehrerDruckjobsEtiketten;
            _AusfuehrerDruckjobsKarteikarten = ausfuehrerDruckjobsKarteikarten;
            _AusfuehrerDruckjobsEtikettenBestand = ausfuehrerDruckjobsEtikettenBestand;
            _DjobMapper = djobMapper;
        }
        #endregion Konstruktoren

        #region Methoden

        #region IDruckjobErzeuger


        /// <summary>
        /// Initialisiert den DruckjobErzeuger.
        /// </summary>
        /// <param name="dbZugriff">Die SQL Connection zur Datenbank.</param>
        public void Initialisiere(IDbZugriff dbZugriff)
        {
            // All five collaborators get the same database access, so the stored procedures and
            // the max number lookup run on one connection.
            _AusfuehrerDruckjobsEtiketten.InitialisiereAusfuehrer(dbZugriff);
            _AusfuehrerDruckjobsKarteikarten.InitialisiereAusfuehrer(dbZugriff);
            _AusfuehrerDruckjobsEtikettenBestand.InitialisiereAusfuehrer(dbZugriff);
            _DjobMapper.InitialisiereMapper(dbZugriff);
            _DruckjobdatenErzeuger.InitialisiereDbZugriff(dbZugriff);
        }

        /// <summary>
        /// Erzeugt Druckjobs für Karteikarten, Etiketten und Etiketten-Bestand.
        /// Ist der Wert NeueDruckJobsErstellen == <see langword="true"/> dann wird MaxDjobNr ermittelt,
        /// sonst wird MaxDjobNr auf 0 gesetzt.
        /// </summary>
        /// <param name="buchungen">Die buchungen.</param>
        /// <param name="druckTyp">Der Drucktyp.</param>
        /// <param name="etikettenTyp">Der String für den Etikettenbogen.</param>
        /// <returns>FehlerObjekt</returns>
        public FehlerObjekt Erzeuge(IList<IBuchung> buchungen, int druckTyp = 1, string etikettenTyp = null)
        {
            // A null or empty list returns an empty FehlerObjekt before any state is touched. This
            // also keeps _Uebernehme from calling First() on an empty list.
            if (_BuchungslisteIstLeer(buchungen))
            {
                return new FehlerObjekt();
            }

            // These values are kept in fields and read by the helper methods. Every public entry
            // point overwrites them, so values from the previous call only survive where an entry
            // point does not set them.
            _DruckTyp = druckTyp;
            _EtikettenTyp = etikettenTyp;
            // _Uebernehme and _ErmittleMaxDjobNr run outside the try block. An exception from
            // them, such as a failing max number lookup, reaches the caller instead of being
            // logged and turned into a FehlerObjekt.
            _Uebernehme(buchungen);
            _ErmittleMaxDjobNr();

            FehlerObjekt fehler = new FehlerObjekt();
            try
            {
                // Any exception while the jobs are created is logged and replaced by one resource
                // message. This relies on _ServerParameter having been set by _Uebernehme above.
                fehler = _ErzeugeDruckjobs();
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, _ServerParameter.UserId, "IPOS");
                fehler.Add(StaticsResourcen.Resourcen["Die_Druckjobs_konnten_nicht_erstellt_werden"], null);
            }

            return fehler;
        }

        /// <summary>
        /// Erzeugt Druckjobs nur für den Etikettenbestand.
        /// </summary>
        /// <param name="buchungen">Die buchungen.</param>
        /// <returns>FehlerObjekt</returns>
        public FehlerObjekt ErzeugeEtikettenDruckJobsFuerBestand(IList<IBuchung> buchungen)
        {
            if (_BuchungslisteIstLeer(buchungen))
            {
                return new FehlerObjekt();
            }

            // The print type comes from each label entry; the label type is the default (null).
            _EtikettenTyp = null;
            _Uebernehme(buchungen);
            _ErmittleMaxDjobNr();

            _DruckjobdatenErzeuger.ErzeugeDatenFuer(_Buchungen);

            return _ErzeugeDruckjobsFuerEtikettenBestand();
        }

        /// <summary>
        /// Erzeugt Druckjobs für das Etikettenbestand ohne Datenbankabfrage der Daten.
        /// </summary>
        /// <param name="buchungen">Die buchungen.</param>
        /// <param name="bestandsArt">Die Bestandsart.</param>
        /// <param name="druckTyp">Der Drucktyp.</param>
        /// <param name="etikettenTyp">Der String für das Etikettenformat.</param>
        /// <returns>FehlerObjekt</returns>
        public FehlerObjekt ErzeugeEtikettenDruckJobsFuerBestand(
            IList<IBuchung> buchungen,
            int bestandsArt,
            int druckTyp,
            string etikettenTyp)
        {
            if (_BuchungslisteIstLeer(buchungen))
            {
                return new FehlerObjekt();
            }

            _DruckTyp = druckTyp;
            _EtikettenTyp = etikettenTyp;
            _Uebernehme(buchungen);
            _ErmittleMaxDjobNr();

            return _ErzeugeEtikettenDruckJobsFuer(bestandsArt);
        }

        #endregion IDruckjobErzeuger

        #region private Hilfsmethoden

        /// <summary>
        /// Ubernimmt die Buchungen.
        /// </summary>
        /// <param name="buchungen">Die Buchungen.</param>
        private void _Uebernehme(IList<IBuchung> buchungen)
        {
            // The server parameters come from the first booking only. All bookings in one call are
            // assumed to share the same user and context.
            _ServerParameter = buchungen.First().Parameter;
            _Buchungen = buchungen;
        }

        /// <summary>
        /// Ermittle Maximale P_DJOB Nr.
        /// </summary>
        private void _ErmittleMaxDjobNr()
        {
            // When no new jobs are requested, 0 is passed to the stored procedures as the max
            // number instead of querying P_DJOB.
            if (!NeueDruckJobsErstellen)
            {
                _MaxDjobNr = 0;
                return;
            }

            _MaxDjobNr = _DjobMapper.ErmittleMaxDjobNr(_ServerParameter);
        }

        /// <summary>
        /// Erzeugt Druckjobs.
        /// </summary>
        /// <returns>FehlerObjekt</returns>
        private FehlerObjekt _ErzeugeDruckjobs()
        {
            // The data generator must run before both checks below, because the Etikettendaten and
            // Karteikartendaten lists come from it.
            _DruckjobdatenErzeuger.ErzeugeDatenFuer(_Buchungen);

            FehlerObjekt fehler = new FehlerObjekt();

            if (_SollenEtikettenGedrucktWerden())
            {
                fehler.AddRange(_ErzeugeDruckjobsFuerEtiketten());
            }

            // Index card jobs are created only if all label jobs succeeded. The first label error
            // stops the whole run.
            if (fehler.HatFehler())
            {
                return fehler;
            }

            if (_SollenKarteikartenGedrucktWerden())
            {
                fehler.AddRange(_ErzeugeDruckjobsFuerKarteikarten());
            }

            return fehler;
        }

        /// <summary>
        /// Erzeugt Druckjobs für Etiketten.
        /// </summary>
        /// <returns>FehlerObjekt</returns>
        private FehlerObjekt _ErzeugeDruckjobsFuerEtiketten()
        {
            // The items are changed in place before each call, so the generator's list keeps the
            // values of the last run. The loop stops at the first booking error, and later items
            // are not sent.
            foreach (IBuchungsparameterDruckjobsEtiketten etikettendaten in _DruckjobdatenErzeuger.Etikettendaten)
            {
                etikettendaten.MaxDjobNr = _MaxDjobNr;
                etikettendaten.DruckTyp = _DruckTyp;
                etikettendaten.Ettyp = _EtikettenTyp;

                BuchungsergebnisDruckjobsEtiketten buchungsergebnis = _AusfuehrerDruckjobsEtiketten.Execute(
                    _ServerParameter,
                    etikettendaten);

                if (buchungsergebnis.Buchungsfehler.HatFehler())
                {
                    return buchungsergebnis.Buchungsfehler;
                }
            }

            return new FehlerObjekt();
        }

        /// <summary>
        /// Erzeugt Druckjobs für Karteikarten.
        /// </summary>
        /// <returns>
        /// FehlerObjekt
        /// </returns>
        private FehlerObjekt _ErzeugeDruckjobsFuerKarteikarten()
        {
            foreach (IBuchungsparameterDruckjobsKarteikarten karteikartendaten in _DruckjobdatenErzeuger.Karteikartendaten)
            {
                karteikartendaten.MaxDjobNr = _MaxDjobNr;
                // Index cards always use the fixed print type 3, whatever print type the caller
                // passed.
                karteikartendaten.DruckTyp = _DruckTypKarteikarte;

                BuchungsergebnisDruckjobsKarteikarten buchungsergebnis =
                    _AusfuehrerDruckjobsKarteikarten.Execute(_ServerParameter, karteikartendaten);

                if (buchungsergebnis.Buchungsfehler.HatFehler())
                {
                    return buchungsergebnis.Buchungsfehler;
                }
            }

            return new FehlerObjekt();
        }

        /// <summary>
        /// Erzeugt Druckjobs für den Etikettenbestand.
        /// </summary>
        /// <returns>FehlerObjekt</returns>
        private FehlerObjekt _ErzeugeDruckjobsFuerEtikettenBestand()
        {
            // Only one job per KeyAgru is created. For several entries with the same KeyAgru, the
            // KeyAaus and DruckTyp of the first one are used. The fixed Bestandsart 2 is passed
            // in.
            foreach (IBuchungsparameterDruckjobsEtiketten etikettendatum in _DruckjobdatenErzeuger.Etikettendaten.DistinctBy(x => x.KeyAgru))
            {
                var buchungsergebnis = _ErzeugeParameterUndFuehreSpAus(
                    etikettendatum.KeyAgru,
                    etikettendatum.KeyAaus,
                    _BestandsArt,
                    etikettendatum.DruckTyp);

                if (buchungsergebnis.Buchungsfehler.HatFehler())
                {
                    return buchungsergebnis.Buchungsfehler;
                }
            }

            return new FehlerObjekt();
        }

        /// <summary>
        /// Erzeugt Druckjobs für die EtikettenBestände.
        /// </summary>
        /// <param name="bestandsArt">Die Bestandsart.</param>
        /// <returns>FehlerObjekt</returns>
        private FehlerObjekt _ErzeugeEtikettenDruckJobsFuer(int bestandsArt)
        {
            // Unlike the overload above, every booking is sent, including duplicates. The print
            // type comes from the caller, not from each booking.
            foreach (IBuchungDruck buchung in _Buchungen)
            {
                var buchungsergebnis = _ErzeugeParameterUndFuehreSpAus(
                    buchung.KeyAgru,
                    buchung.KeyAaus,
                    bestandsArt,
                    _DruckTyp);

                if (buchungsergebnis.Buchungsfehler.HatFehler())
                {
                    return buchungsergebnis.Buchungsfehler;
                }
            }
            return new FehlerObjekt();
        }

        /// <summary>
        /// Erzeugt die Parameter und führt den Ausfuehrer aus.
        /// </summary>
        /// <param name="keyAgru">Der KeyAgru des Artikels.</param>
        /// <param name="keyAaus">Der KeyAaus des Artikels.</param>
        /// <param name="bestandsArt">Die Bestandsart von P_STKO.</param>
        /// <param name="druckTyp">Der Drucktyp.</param>
        /// <returns>BuchungsergebnisDruckjobsEtikettenBestand</returns>
        private BuchungsergebnisDruckjobsEtikettenBestand _ErzeugeParameterUndFuehreSpAus(
            int keyAgru,
            byte keyAaus,
            int bestandsArt,
            int druckTyp)
        {
            // The label type and max number come from the fields set by the last public call.
            BuchungsparameterDruckjobsEtikettenBestand etikettendaten =
                new BuchungsparameterDruckjobsEtikettenBestand
                {
                    KeyAgru = keyAgru,
                    KeyAaus = keyAaus,
                    DruckTyp = druckTyp,
                    EtikettenTyp = _EtikettenTyp,
                    Bestandsarten = bestandsArt,
                    MaxDjobNr = _MaxDjobNr
                };

            return _AusfuehrerDruckjobsEtikettenBestand.Execute(_ServerParameter, etikettendaten);
        }

        /// <summary>
        /// Prueft, ob Etiketten gedruckt werden sollen.
        /// </summary>
        /// <returns><see langword="true"/>, wenn Etiketten erstellt werden sollen, sonst <see langword="false"/>.</returns>
        private bool _SollenEtikettenGedrucktWerden()
        {
            // A null list and an empty list are treated the same, so no jobs are created and no
            // error is reported.
            return _DruckjobdatenErzeuger.Etikettendaten != null && _DruckjobdatenErzeuger.Etikettendaten.Count > 0;
        }

        /// <summary>
        /// Prueft, ob Karteikarten gedruckt werden sollen.
        /// </summary>
        /// <returns><see langword="true"/>, wenn Karteikarten erstellt werden sollen, sonst <see langword="false"/>.</returns>
        private bool _SollenKarteikartenGedrucktWerden()
        {
            return _DruckjobdatenErzeuger.Karteikartendaten != null && _DruckjobdatenErzeuger.Karteikartendaten.Count > 0;
        }

        /// <summary>
        /// Prüft ob die Buchungsliste leer ist.
        /// </summary>
        /// <param name="buchungen">Die zu prüfende Buchungsliste.</param>
        /// <returns><see langword="true"/>, wenn Liste leer ist, sonst <see langword="false"/>.</returns>
        private bool _BuchungslisteIstLeer(IList<IBuchung> buchungen)
        {
            return buchungen == null || buchungen.Count == 0;
        }

        #endregion private Hilfsmethoden

        #endregion
    }
}
