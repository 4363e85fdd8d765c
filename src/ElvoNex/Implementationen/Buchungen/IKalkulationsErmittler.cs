/*
 * Finds VkKalkulation lists from one of three inputs: an Artikel for the Grosshaendler case, Agru
 * base data, or a keyLief together with a goods group string.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IKalkulationsErmittler
    {
        IList<VkKalkulation> ErmittleKalkulationFuerGrosshaendler(ServerParameter serverParameter, Artikel artikel);
        IList<VkKalkulation> ErmittleKalkulationFuer(ServerParameter serverParameter, Agru grunddaten);
        IList<VkKalkulation> ErmittleKalkulationFuer(ServerParameter serverParameter, int keyLief, string warenGrp);
    }
}
