/*
 * Searches Lieferscheinnummer records for a given number, optionally for one supplier through the
 * nullable keyLief, with anzahl giving the number of hits wanted.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
  public interface ILieferscheinnummerSucheMapper : IDatenMapper<Lieferscheinnummer>
  {
    IList<Lieferscheinnummer> ErmittleLieferscheinnummern(ServerParameter serverParameter, string lieferscheinnummer, int? keyLief, int anzahl);
  }
}
