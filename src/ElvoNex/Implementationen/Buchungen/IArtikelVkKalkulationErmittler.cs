/*
 * Declares a lookup returning VkKalkulation entries for one keyLief and one warenGruppe string.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IArtikelVkKalkulationErmittler
    {
        IList<VkKalkulation> Ermittle(ServerParameter serverParameter, int keyLief, string warenGruppe);
    }
}
