/*
 * Turns a supplier's stored sales-price calculation rows into VkKalkulation objects. Ermittle asks
 * _ErmittleKalkulationen for the rows, which loads them once per supplier key from IAkvkService
 * and keeps them in a per-instance dictionary, then copies six fields of each row into a new
 * object.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class ArtikelVkKalkulationErmittler : IArtikelVkKalkulationErmittler
    {
        private readonly IAkvkService _AkvkService;

        public ArtikelVkKalkulationErmittler() : this(new AkvkImplementation())
        {
        }

        /// <summary>
        /// Cache keyed by supplier key; entries are never removed, so rows changed in the store
        /// after the first load for a key are not seen by this instance.
        /// </summary>
        private readonly Dictionary<int, IList<global::GlobaleDefinitionen.Akvk>> _DictKalkulationen = new Dictionary<int, IList<Akvk>>();

        public ArtikelVkKalkulationErmittler(IAkvkService akvkService)
        {
            _AkvkService = akvkService;
        }

        public IList<VkKalkulation> Ermittle(ServerParameter serverParameter, int keyLief, string warenGruppe)
        {
            IList<global::GlobaleDefinitionen.Akvk> kalkulationen = _ErmittleKalkulationen(serverParameter, keyLief);
            // A null or empty result becomes a new empty list, so callers need no null check.
            if (kalkulationen == null || !kalkulationen.Any())
            {
                return new List<VkKalkulation>();
            }

            var vkKalkulationen = kalkulationen.Select(x => new VkKalkulation()
            {
                BisEk = x.akvk_bis_ek,
                Kalkulation = x.akvk_kalkulation,
                Multiplikator = x.akvk_multiplikator,
                Lieferant = x.akvk_key_lief,
                Warengruppe = x.akvk_warengrp,
                Zugabe = x.akvk_zugabe
            });

            return vkKalkulationen.ToList();
        }

        private IList<Akvk> _ErmittleKalkulationen(ServerParameter serverParameter, int keyLief)
        {
            // A cached entry is returned without calling the service, even when the stored value
            // is null.
            if (_DictKalkulationen.ContainsKey(keyLief))
            {
                return _DictKalkulationen[keyLief];
            }

            var kalkulationen = _AkvkService.HoleAlleFuerLieferanten(serverParameter, keyLief);
            _DictKalkulationen.Add(keyLief, kalkulationen);
            return kalkulationen;
        }
    }
}
