/*
 * Abstract base for writing goods-movement records for a single booking. Initialisiere must bind
 * the movement service and the key generator to a database access before use. Fuelle has the
 * subclass build the record list from the booking and stores it with the booking's server
 * parameters. An empty list is not passed to the service and yields an empty error object.
 * Deletion and list building are left to subclasses.
 */
#region Using directives

using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen;
using GlobaleDefinitionen;

#endregion

namespace ElvoNex.Implementationen.Buchungen {
    public abstract class WabeFuellerBasis<T> where T : IBuchung {
        #region Felder
        protected readonly IWabeService _WabeService;
        protected readonly ISchluesselGenerator _SchluesselGenerator;
        #endregion

        #region Konstruktor
        /// <summary>
        /// Default wiring uses the movement implementation and a key generator created with the
        /// name "wabu".
        /// </summary>
        protected WabeFuellerBasis() : this(new WabeImplementation(), new SchluesselGenerator("wabu")) {
        }// WabeFuellerBasis

        protected WabeFuellerBasis(IWabeService wabeService, ISchluesselGenerator schluesselGenerator) {
            _WabeService = wabeService;
            _SchluesselGenerator = schluesselGenerator;
        }// WabeFuellerBasis
        #endregion

        #region Oeffentliche Methoden
        public virtual void Initialisiere(IDbZugriff dbZugriff) {
            _WabeService.InitialisiereImplementation(dbZugriff);
            _SchluesselGenerator.InitialisiereSchluesselGenerator(dbZugriff);
        }// Initialisiere

        public FehlerObjekt Fuelle(T buchung) {
            IList<Wabe> liste = _ErstelleWarenbewegungslisteAus(buchung);
            return _SpeichereListe(buchung.Parameter, liste);
        }// Fuelle

        /// <summary>
        /// _SpeichereListe.<br />
        /// Speichert die Warenbewegungsliste
        /// </summary>
        protected FehlerObjekt _SpeichereListe(ServerParameter serverParameter, IList<Wabe> liste) {
            // Null or empty lists skip the service call and count as success.
            if (liste == null || !liste.Any()) {
                return new FehlerObjekt();
            }// if
            return _WabeService.SpeichereListe(serverParameter, liste);
        }// _SpeichereListe

        protected string _ErstelleSchluesselAus(int anKeyFiliale, int schluessel, int lfdNr) {
            // Builds a dotted key with two literal zeros in the middle; for example (3, 1042, 2)
            // gives "3.0.0.1042.2".
            return $"{anKeyFiliale}.0.0.{schluessel}.{lfdNr}";
        }// _ErstelleSchluesselAus

        public FehlerObjekt LoescheWarenbewegungenFuer(T buchung) {
            return _LoescheWarenbewegungenFuer(buchung);
        }// LoescheWarenbewegungenFuer
        #endregion

        #region Private Methoden
        /// <summary>
        /// A single AND-joined equality filter on the movement table's PC-name column, which
        /// subclasses can use to select records by workstation name.
        /// </summary>
        protected IList<Filterkriterium> _ErstelleFilterFuer(string pcName) {
            return new List<Filterkriterium> {
                new Filterkriterium {
                    Filtertyp = Filtertyp.Und,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wabe_pcname",
                    Wert = pcName
                }// new Filterkriterium
            };// new List
        }// _ErstelleFilterFuer

        protected abstract IList<Wabe> _ErstelleWarenbewegungslisteAus(T buchung);
        protected abstract FehlerObjekt _LoescheWarenbewegungenFuer(T buchung);
        #endregion
    }// WabeFuellerBasis
}// namespace ElvoNex.Implementationen.Buchungen
