/*
 * Declares a corrector for VK evaluation data per keyAgru and keyAaus, with IDbZugriff supplied
 * through InitialisiereKorrigierer.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
  public interface IAuswertungspreiseKorrigiererVkAuswert
  {
    void InitialisiereKorrigierer(IDbZugriff dbZugriff);

    FehlerObjekt AktualisiereAuswertungsdaten(ServerParameter serverParameter,
                                              int keyAgru, byte keyAaus);
  }
}
