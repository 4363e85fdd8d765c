/*
 * Updates the distribution key keyVert block by block for a list of BpagParameter, using the
 * IAbfragenAusfuehrer given to Initialisiere.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.Buchungen
{
  public interface IBpagVerteilschluesselAktualisierer
  {
    void Initialisiere(IAbfragenAusfuehrer abfrage);

    FehlerObjekt AktualisiereBlockweise(ServerParameter serverParameter, IList<BpagParameter> parameterListe, int keyVert);
  }
}
