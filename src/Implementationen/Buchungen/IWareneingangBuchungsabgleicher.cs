/*
 * Reconciles a BuchungWareneingang goods receipt booking, returning nothing.
 */
using GlobaleDefinitionen.Buchungen;


namespace Implementationen.Buchungen
{
  public interface IWareneingangBuchungsabgleicher
  {
    void GleicheAb(BuchungWareneingang buchung);
  }
}
