/*
 * Decides whether two lists of price positions differ, either in any compared sales price or only
 * in the target sales price. Both public methods first store the lists and the mode in fields, and
 * the private helpers read those fields. One instance therefore holds only the state of its latest
 * call, and concurrent calls on one instance would share these fields. A difference is a different
 * list length, or an old position whose matching new position is missing or carries other compared
 * values.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class AuswertungsPreisAenderungsErmittler : IAuswertungsPreisAenderungsErmittler
    {
        private IList<PreisPosition> _NeuePreise;
        private IList<PreisPosition> _AltePreise;
        private bool _NurVkSollPruefen;

        public bool GibtEsUnterschiedeIn(IList<PreisPosition> neuePreise, IList<PreisPosition> altePreise)
        {
            _NeuePreise = neuePreise;
            _AltePreise = altePreise;
            _NurVkSollPruefen = false;
            // The check short-circuits: with different lengths the per-position comparison is
            // skipped. For example, 3 old and 2 new positions return true at once.
            return _HatEinePreislisteMehrPreisPositionenAlsDieAndere() || _GibtEsPreisAenderungen();
        }

        public bool GibtEsVkSollUnterschiedeIn(IList<PreisPosition> neuePreise, IList<PreisPosition> altePreise)
        {
            _NeuePreise = neuePreise;
            _AltePreise = altePreise;
            _NurVkSollPruefen = true;
            return _HatEinePreislisteMehrPreisPositionenAlsDieAndere() || _GibtEsPreisAenderungen();
        }

        private bool _HatEinePreislisteMehrPreisPositionenAlsDieAndere()
        {
            return _AltePreise.Count != _NeuePreise.Count;
        }

        private bool _GibtEsPreisAenderungen()
        {
            // Only the old positions are walked and matched against the new list. Two empty lists
            // yield false.
            return _AltePreise.Any(_PositionWurdeGeaendert);
        }

        private bool _PositionWurdeGeaendert(PreisPosition alterPreis)
        {
            PreisPosition neuerPreis = _ErmittleNeuenPreisFuer(alterPreis);
            return _IstDerVkGeaendert(neuerPreis, alterPreis);
        }

        private PreisPosition _ErmittleNeuenPreisFuer(PreisPosition alterPreis)
        {
            // Positions match by the pair arvk_key_fili and arvk_pos_ref of Vk. If several new
            // positions match, the first in list order wins; no match yields null.
            IList<PreisPosition> preise = _NeuePreise.Where(preis => _SindGleich(preis, alterPreis)).ToList();
            return preise.Count > 0 ? preise[0] : null;
        }

        private static bool _SindGleich(PreisPosition neuerPreis, PreisPosition alterPreis)
        {
            return alterPreis.Vk.arvk_key_fili == neuerPreis.Vk.arvk_key_fili && alterPreis.Vk.arvk_pos_ref == neuerPreis.Vk.arvk_pos_ref;
        }

        private bool _IstDerVkGeaendert(PreisPosition neuerPreis, PreisPosition alterPreis)
        {
            // A missing new partner (null) counts as a change; two nulls do not.
            if (neuerPreis == null && alterPreis == null)
                return false;
            if (neuerPreis == null || alterPreis == null)
                return true;
            return _VkWerteGeaendert(neuerPreis.Vk, alterPreis.Vk);
        }

        private bool _VkWerteGeaendert(Arvk neuerPreis, Arvk alterPreis)
        {
            // The target-price mode checks the target sales price only; the general check takes
            // the evaluation sales price and the target sales price.
            if (_NurVkSollPruefen)
            {
                return alterPreis.arvk_vk_soll != neuerPreis.arvk_vk_soll;
            }
            else
            {
                return alterPreis.arvk_vk_auswert != neuerPreis.arvk_vk_auswert || alterPreis.arvk_vk_soll != neuerPreis.arvk_vk_soll;
            }
        }
    }
}
