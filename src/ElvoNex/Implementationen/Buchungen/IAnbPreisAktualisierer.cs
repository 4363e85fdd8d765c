/*
 * Declares a single operation that takes a list of BuchungWareneingang and reports its outcome as
 * a FehlerObjekt.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IAnbPreisAktualisierer
    {
        FehlerObjekt Aktualisiere(IList<BuchungWareneingang> weBuchungen);
    }
}
