using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
  /// <summary>
  /// Stellt aktuelle Preise bereit
  /// </summary>
  public interface IWebServiceArtikelpreiseMapper
  {
    /// <summary>
    /// Returns the prices that currently apply for one article in one branch.
    /// </summary>
    PreisPosition HoleAktuellePreise(ServerParameter parameter, int keyAgru, byte keyAaus, int keyFili, byte posRef);
  }
}
