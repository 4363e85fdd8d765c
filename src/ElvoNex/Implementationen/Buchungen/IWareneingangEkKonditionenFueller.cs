using System.Collections.Generic;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
  /// <summary>
  /// Interface für den WareneingangsEkKonditionenFüller
  /// </summary>
  public interface IWareneingangEkKonditionenFueller
  {
    /// <summary>
    /// <see cref="IBuchungWareneingang"/> Buchungsliste
    /// wird um EK-Konditionen erweitert
    /// </summary>
    void ErweitereBuchungenUmEkKonditionen(IList<BuchungWareneingang> buchungen);
  }
}
