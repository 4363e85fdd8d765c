using System;
using System.Collections.Generic;
using System.ServiceModel;
using Implementationen;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Dieser Client stellt die Methoden zur Verwaltung der Auftragsposition bereit.
    /// </summary>
    public class BparImplementation : ImplementationenBasis<Bpar, IBparMapper>, IBparService
    {
        #region Constructors

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BparImplementation"/> Klasse.
        /// </summary>
        public BparImplementation() : base(DatenMapperFabrikImplementationenBuchungen.Erzeuge<IBparMapper>())
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BparImplementation"/> Klasse.
        /// </summary>
        /// <param name="mapper">Der zu verwendende IBparMapper</param>
        public BparImplementation(IBparMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BparImplementation"/> Klasse.
        /// </summary>
        /// <param name="mapper">Der zu verwendende IBparMapper</param>
        /// <param name="sessionFactory">Die Session</param>
        public BparImplementation(IBparMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }
        #endregion

        #region Operation Members
        /// <summary>
        /// Holt die Kennzahlen für die Anzeige der Anteile des Lieferanten
        /// </summary>
        /// <param name="parameter">Server-Parameter</param>
        /// <param name="keyAgru">Auftragsposition</param>
        /// <param name="keyAaus">Aktionenauftragsposition</param>
        /// <returns>Kennzahlen</returns>
        public KennzahlenWerteBpar HoleKennzahlenWerte(ServerParameter parameter, int keyAgru, byte keyAaus)
        {
            // Any exception from the mapper is caught, so the client never receives a service
            // fault from this call.
            try             {                 return Mapper.HoleKennzahlenWerte(parameter, keyAgru, keyAaus);}
            catch (Exception ex)            {                LogSchreiber.SchreibeException(ex, parameter == null ? String.Empty : parameter.UserId, "IPOS");

                  // Null here means the figures could not be loaded. Callers must handle null,
                  // because the error itself has only been logged.
                  return null;}
        }

        /// <summary>
        /// Methode zum Suchen aller Bpar-Objekte nach einer Auftragsnummer des Lieferanten.
        /// </summary>
        /// <param name="parameter">Die ServerParameter des aktuellen Clients, von dem diese Anfrage kommt.</param>
        /// <param name="filter">Filterliste.</param>
        /// <param name="auftragsnr">AuftragsNr des Lieferanten.</param>
        /// <returns>Liste aller Auftragspositionen (möglicherweise keine Einträge) mit der angefragten AuftragsNr.</returns>
        public IList<Bpar> HoleAlleFuerAuftragsNrLieferant(ServerParameter parameter, IList<Filterkriterium> filter, string auftragsnr)
        {
            // The filter list and the supplier order number go to the mapper together. Whether
            // null or empty values narrow or widen the search is decided there.
            return Mapper.HoleAlleFuerAuftragsNrLieferant(parameter, filter, auftragsnr);
        }

        /// <summary>
        /// Methode zum Suchen aller Bpar-Objekte ohne Auftragsnummer des Lieferanten.
        /// </summary>
        /// <param name="parameter">Die ServerParameter des aktuellen Clients, von dem diese Anfrage kommt.</param>
        /// <param name="filter">Filterliste.</param>
        /// <returns>Liste aller Auftragspositionen (möglicherweise keine Einträge) ohne Auftragsnr.</returns>
        public IList<Bpar> HoleAlleOhneAuftragsNrLieferant(ServerParameter parameter, IList<Filterkriterium> filter)
        {
            // This returns the positions that have no supplier order number, the counterpart of
            // HoleAlleFuerAuftragsNrLieferant. The same filter semantics apply.
            return Mapper.HoleAlleOhneAuftragsNrLieferant(parameter, filter);
        }

        /// <summary>
        /// Aktualisiert BPAR_EDI_ABWEI_NR sowie ggf. BPAR_EDI_FEHLER
        /// </summary>
        /// <param name="parameter">Server-Parameter.</param>
        /// <param name="bestNr">Auftragsnummer der Auftragsposition.</param>
        /// <param name="bestDatei">Dateiname der abgewiesenen Datei.</param>
        public FehlerObjekt AktualisiereEdiDateiInfos(ServerParameter parameter, int bestNr, string bestDatei)
        {
            // The rejected file name is stored against the order number. Errors come back in the
            // FehlerObjekt, not as an exception from this layer.
            return Mapper.AktualisiereEdiDateiInfos(parameter, bestNr, bestDatei);
        }
        #endregion
    }
}
