using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// ErstellerFuer Datenfilter zur Auftragsermittlung
    /// </summary>
    public interface IAuftragsFilterErsteller
    {
        /// <summary>
        /// Datenfilter zur Auftragsermittlung durch 
        /// Auftragsnummer Lieferant und Auftragsnummer
        /// </summary>
        IList<Filterkriterium> Ermittle(string auftragsnummerLieferant, string auftragsnummer, int keyLief);
        
        /// <summary>
        /// Variant of the order filter whose comparison does not depend on leading zeros in the
        /// order numbers.
        /// </summary>
        IList<Filterkriterium> ErmittleFilterFuerBkopOhneFuehrendeNullen(string auftragsnummerLieferant, string auftragsnummer, int keyLief);

        /// <summary>
        /// Erstellt den Datenfilter für den Auftrag Holer
        /// </summary>
        IList<Filterkriterium> ErstelleFilterFuerBkopAnd(string auftragsnummer, int keylief);
        
    }
}
