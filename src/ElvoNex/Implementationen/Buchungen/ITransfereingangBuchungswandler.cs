/*
 * Converts Lsbp positions with TrfsBuchnungsEinstellungen into a BuchungTransfereingang, the same
 * result type as the Trbe-based converter.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.Buchungen
{
  public interface ITransfereingangBuchungswandler
  {
    BuchungTransfereingang WandleFuer(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen);
  }
}
