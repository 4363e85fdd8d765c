/*
 * Converts Lsbp positions with TrfsBuchnungsEinstellungen into a BuchungTransfereingangStorno, a
 * fixed result type unlike the generic Empfang converter.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IBuchungswandlerFuerVersandStorno
    {
        BuchungTransfereingangStorno WandleFuer(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen);
    }
}
