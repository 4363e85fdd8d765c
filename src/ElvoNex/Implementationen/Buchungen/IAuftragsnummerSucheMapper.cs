using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Fuzzy search over order numbers, returning up to anzahl of the closest matches.
    /// </summary>
    public interface IAuftragsnummerSucheMapper : IDatenMapper<Auftragsnummer>
    {
        /// <summary>
        /// Ermittelt die ähnlichsten eigenen Auftragsnummern
        /// </summary>
        /// <param name="auftragsnummer">Eingegebene Auftragsnummer</param>
        /// <param name="keyLief">Lieferant für den gesucht werden soll</param>
        /// <param name="anzahl">Anzahl der gewünschten, ähnlich Trefferer</param>
        IList<Auftragsnummer> ErmittleEigeneAuftragsnummern(ServerParameter serverParameter, string auftragsnummer, int? keyLief, int anzahl);

        /// <summary>
        /// Ermittelt die ähnlichsten fremden Auftragsnummern
        /// </summary>
        /// <param name="auftragsnummer">Eingegebene Auftragsnummer</param>
        /// <param name="keyLief">Lieferant für den gesucht werden soll</param>
        /// <param name="anzahl">Anzahl der gewünschten, ähnlich Trefferer</param>
        IList<Auftragsnummer> ErmittleFremdAuftragsnummern(ServerParameter serverParameter, string auftragsnummer, int? keyLief, int anzahl);
    }
}
