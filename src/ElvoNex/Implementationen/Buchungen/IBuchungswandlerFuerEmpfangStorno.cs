/*
 * Converts Lsbp positions and TrfsBuchnungsEinstellungen into a cancellation booking of any class
 * type T implementing IBuchungTransfereingangStorno.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.Buchungen
{
  public interface IBuchungswandlerFuerEmpfangStorno
  {
    T WandleFuer<T>(ServerParameter serverParameter, IList<Lsbp> positionen, TrfsBuchnungsEinstellungen buchungsEinstellungen) where T:class, IBuchungTransfereingangStorno;
  }
}
