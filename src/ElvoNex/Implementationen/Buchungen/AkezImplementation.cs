/*
 * Finds or creates an assignment key that groups a set of conditions, each given by a key and a
 * version, and returns that key as text in a FehlerObjekt. The public entry point catches every
 * exception, logs it and returns a fixed error message instead. Without an exception there are
 * three outcomes. Empty input yields "0". An assignment that already holds exactly these
 * conditions yields its key. In every other case one row is built per condition, all rows get one
 * freshly generated key, and the list is saved. InitialisiereImplementation hands one database
 * access to both the key generator and the mapper.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class AkezImplementation : ImplementationenBasis<Akez, IAkezMapper>, IAkezService
    {
        private readonly ISchluesselGeneratorBasis _SchluesselGeneratorBasis;
        /// <summary>
        /// Written by _ErstelleNeueZuordnungAus and read by _GibtdieNeueZuordnungzurueck. It is
        /// replaced on every new assignment, so it only holds the rows of the latest one.
        /// </summary>
        private List<Akez> _Zuordnungliste;

        /// <summary>
        /// Takes the mapper from the booking mapper factory and, through the next constructor, a
        /// new SchluesselGeneratorBasis.
        /// </summary>
        public AkezImplementation()
            : this(DatenMapperFabrikImplementationenBuchungen.Erzeuge<IAkezMapper>())
        { }

        public AkezImplementation(IAkezMapper mapper)
            : this(mapper, new SchluesselGeneratorBasis())
        { }

        public AkezImplementation(IAkezMapper akezMapper, 
                                  ISchluesselGeneratorBasis schluesselGeneratorBasis)
            : base(akezMapper)
        {
            _SchluesselGeneratorBasis = schluesselGeneratorBasis;
        }

        /// <summary>
        /// Same as the previous constructor, except that it also passes a session factory to the
        /// base class.
        /// </summary>
        public AkezImplementation(IAkezMapper mapper,
                                  IDbSessionFactory sessionFactory,
                                  ISchluesselGeneratorBasis schluesselGeneratorBasis)
            : base(mapper, sessionFactory)
        {
            _SchluesselGeneratorBasis = schluesselGeneratorBasis;
        }

        public override void InitialisiereImplementation(IDbZugriff dbZugriff)
        {
            // Key generator and mapper receive the same database access, so the key drawn in
            // _GibtdieNeueZuordnungzurueck and the rows saved afterwards go through one access.
            _SchluesselGeneratorBasis.Initialisiere(dbZugriff);
            Mapper.InitialisiereMapper(dbZugriff);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt ErstelleZuordnungenFuerKonditionen(ServerParameter serverParameter, IList<Akek> konditionen)
        {
            try
            {
                return _ErstelleZuordnungenFuerKonditionen(serverParameter, konditionen);
            }
            catch (Exception exception)
            {
                // A null serverParameter is logged with an empty user id. The caller never sees
                // the exception, only the generic message.
                LogSchreiber.SchreibeException(exception, serverParameter == null ? string.Empty : serverParameter.UserId, "IPOS");
                return new FehlerObjekt("Fehler beim Speichern einer neuen Zuordnung für Konditionen.");
            }
        }

        private FehlerObjekt _ErstelleZuordnungenFuerKonditionen(ServerParameter serverParameter, IList<Akek> konditionen)
        {
            // Null and empty lists both end here with key "0", before any database access.
            if (_KeineKonditionenGefunden(konditionen))
            {
                return new FehlerObjekt {EingefuegterSchluessel = _ErzeugeEingefuegtenSchluesselAus(0)};
            }

            var existierendeZuordnung = _HoleExistierendeZuordnung(serverParameter, konditionen);
            // The mapper returns 0 when no group matches, so a positive key means these conditions
            // are already assigned and nothing is written.
            if (existierendeZuordnung > 0)
            {
                return new FehlerObjekt { EingefuegterSchluessel = _ErzeugeEingefuegtenSchluesselAus(existierendeZuordnung) };
            }

            return _ErstelleNeueZuordnungAus(serverParameter, konditionen);
        }

        private FehlerObjekt _ErstelleNeueZuordnungAus(ServerParameter serverParameter, IEnumerable<Akek> konditionen)
        {
            _Zuordnungliste = _ErzeugeNeueZuordnunglistAus(konditionen);
            return _GibtdieNeueZuordnungzurueck(serverParameter);
        }

        private FehlerObjekt _GibtdieNeueZuordnungzurueck(ServerParameter serverParameter)
        {
            // One key is drawn for the whole list, so all rows of this call share it. For example,
            // three conditions and key 42 give three rows that all have akez_key_akez 42.
            var neueZuordnung = _SchluesselGeneratorBasis.HoleSchluesselFuer(serverParameter, "AKEZ");
            foreach (var zuordnung in _Zuordnungliste)
            {
                zuordnung.akez_key_akez = neueZuordnung;
            }
            var fehlerObjekt = SpeichereListe(serverParameter, _Zuordnungliste);
            // On a save error only the errors are returned, and EingefuegterSchluessel is left
            // unset.
            if (fehlerObjekt.HatFehler())
            {
                return fehlerObjekt;
            }
            fehlerObjekt.EingefuegterSchluessel = _ErzeugeEingefuegtenSchluesselAus(neueZuordnung);
            return fehlerObjekt;
        }

        private string _ErzeugeEingefuegtenSchluesselAus(int zuordnung)
        {
            // Invariant culture keeps the key text independent of the thread culture, so 42
            // becomes "42".
            return zuordnung.ToString(CultureInfo.InvariantCulture);
        }

        private int _HoleVorhandeneZuordnungsschluessel(IEnumerable<Akez> bestehendeAkezListe, int zuSuchenderKeyAkek, int version)
        {
            // If several rows match both key and version, the last one in list order wins. No
            // match gives 0.
            var zuordnung = bestehendeAkezListe.LastOrDefault(x => x.akez_key_akek.Equals(zuSuchenderKeyAkek) && x.akez_version.Equals(version));
            return zuordnung != null ? zuordnung.akez_key_akez : 0;
        }

        private bool _GibtEsKeineAenderungen(ErweiterteRabattParameter parameter, IEnumerable<Akez> bestehendeAkezlist)
        {
            // True only when every condition in AkekListe already has a row with its key and
            // version, and one missing condition makes it false. An empty AkekListe gives true.
            return
                !parameter.AkekListe
                .Where(item => _HoleVorhandeneZuordnungsschluessel(bestehendeAkezlist, item.akek_key_akek, item.akek_version) == 0).Any();
        }

        private List<Akez> _ErzeugeNeueZuordnunglistAus(IEnumerable<Akek> akekListe)
        {
            // Copies client, key and version from each condition. The value -1 marks the
            // assignment key as unset until _GibtdieNeueZuordnungzurueck overwrites it.
            return akekListe.Select(item => new Akez()
                {
                    Status = ElementStatus.Neu,
                    akez_mandant = item.akek_mandant,
                    akez_key_akek = item.akek_key_akek,
                    akez_key_akez = -1,
                    akez_version = item.akek_version
                }).ToList();
        }

        internal List<Akez> _ErzeugeListe(ErweiterteRabattParameter parameter, IEnumerable<Akez> bestehendeAkezlist)
        {
            // Returns an empty list when nothing is missing. Otherwise it returns rows for all
            // conditions in AkekListe, including those that already exist.
            return _GibtEsKeineAenderungen(parameter, bestehendeAkezlist) ? new List<Akez>() : _ErzeugeNeueZuordnunglistAus(parameter.AkekListe);
        }

        private int _HoleExistierendeZuordnung(ServerParameter serverParameter, IList<Akek> konditionen)
        {
            // Repeats the guard of _ErstelleZuordnungenFuerKonditionen, so a call with no
            // conditions also yields 0 here.
            if (_KeineKonditionenGefunden(konditionen))
            { return 0; }            
            // One AND filter per condition (key and version), joined by OR; the mapper then
            // requires the group size to equal the condition count. A criterion joins the one
            // before it by its own type, so each group is typed Oder and its leaves Und.
            var filter = _ErstelleFilterZumHolenEinerBestehendenZuordnungAus(konditionen);
            // Duplicates count too, so a list naming the same key and version twice needs a group
            // with two matching rows.
            var anzahlKonditionen = konditionen.Count;
            return Mapper.HoleExistierendeZuordnung(serverParameter, filter, anzahlKonditionen);
        }

        private IList<Filterkriterium> _ErstelleFilterZumHolenEinerBestehendenZuordnungAus(IEnumerable<Akek> konditionen)
        {
            var filterKonditionen = konditionen.Select(_ErstelleFilterkriteriumFuerKondition).ToList();
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Oder, FilterListe = filterKonditionen
                }
            };
        }

        private Filterkriterium _ErstelleFilterkriteriumFuerKondition(Akek kondition)
        {
            return _ErstelleFilterkriteriumFuer(kondition.akek_key_akek, kondition.akek_version);
        }

        private Filterkriterium _ErstelleFilterkriteriumFuer(int keyAkek, int version)
        {
            return new Filterkriterium
            {
                Filtertyp = Filtertyp.Oder,
                FilterListe = new List<Filterkriterium>
                {
                    Filterkriterium.FilterkriteriumFuer<Akez>(Filtertyp.Und, Operator.Gleich, a => a.akez_key_akek, keyAkek),
                    Filterkriterium.FilterkriteriumFuer<Akez>(Filtertyp.Und, Operator.Gleich, a => a.akez_version, version)
                }
            };
        }

        private bool _KeineKonditionenGefunden(IEnumerable<Akek> konditionen)
        {
            // Null counts as empty.
            return konditionen == null || !konditionen.Any();
        }
    }
}
