/*
 * Converts Trbe stock records, with TrfsBuchnungsEinstellungen and a keyPers, into a
 * BuchungTransfereingang transfer booking.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
  public interface ITransfereingangAusTranferBestandWandler
  {
    BuchungTransfereingang WandleFuer(ServerParameter serverParameter, IList<Trbe> bestaende, TrfsBuchnungsEinstellungen buchungsEinstellungen, int keyPers);
  }
}
