/*
 * Declares a corrector that updates evaluation data per keyAgru and keyAaus, using the IDbZugriff
 * given to InitialisiereKorrigierer.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IAuswertungspreiseKorrigiererPreislage
    {
        void InitialisiereKorrigierer(IDbZugriff dbZugriff);

      FehlerObjekt AktualisiereAuswertungsdaten(ServerParameter serverParameter,
                                                int keyAgru, byte keyAaus);
  }
}
