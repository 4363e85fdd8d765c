/*
 * Declares a corrector that updates evaluation data from stored and new Artikelpreise, using the
 * IDbZugriff given to InitialisiereKorrigierer.
 */
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.Buchungen
{
  public interface IAuswertungspreiseKorrigierer
  {
    FehlerObjekt AktualisiereAuswertungsdaten(ServerParameter serverParameter,
                                              Artikelpreise preiseAusDb, Artikelpreise neuePreise);

    void InitialisiereKorrigierer(IDbZugriff dbZugriff);
  }
}
