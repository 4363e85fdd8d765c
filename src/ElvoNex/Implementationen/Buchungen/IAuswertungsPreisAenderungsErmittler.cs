using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Compares a new and an old price list to decide whether the evaluation data has to be
    /// corrected.
    /// </summary>
    public interface IAuswertungsPreisAenderungsErmittler
    {
      /// <summary>
      /// Gibt es Unterschiede zwischen PreisListe1 und PreisListe2
      /// </summary>
      bool GibtEsUnterschiedeIn(IList<PreisPosition> neuePreise, IList<PreisPosition> altePreise);

      /// <summary>
      /// Gibt es Unterschiede in VK soll zwischen PreisListe1 und PreisListe2
      /// </summary>
      bool GibtEsVkSollUnterschiedeIn(IList<PreisPosition> neuePreise, IList<PreisPosition> altePreise);
    }
}
