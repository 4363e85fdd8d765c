/*
 * Saves a list of RabattKalkulationPosition for a key, either on its own or inside a transaction
 * the caller already holds through the given IDbZugriff.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IAvwRabattSpeicherer
    {
        FehlerObjekt Speichere(ServerParameter parameter, int key, IList<RabattKalkulationPosition> positionen);
        FehlerObjekt SpeichereInBestehenderTransaktion(ServerParameter parameter, int key, IList<RabattKalkulationPosition> positionen, IDbZugriff dbZugriff);
    }
}
