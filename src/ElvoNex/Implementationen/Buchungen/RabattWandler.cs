using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Turns free discount lines (Rabf) into discount positions (Prap): line number, active flag,
    /// text, summation and value are taken over; the positions' key is set when they are saved.
    /// </summary>
    public class RabattWandler : IRabattWandler
    {
        public IList<T> Wandle<T>(IEnumerable<Rabf> rabatte) where T : class
        {
            if (typeof(T) != typeof(Prap))
            {
                throw new NotSupportedException(typeof(T).Name);
            }

            return rabatte.Select(rabatt => (T)(object)new Prap
                                                        {
                                                            prap_mandant = rabatt.rabf_mandant,
                                                            prap_posnr = rabatt.rabf_posnr,
                                                            prap_aktiv = rabatt.rabf_aktiv,
                                                            prap_bez = rabatt.rabf_bez,
                                                            prap_additiv = rabatt.rabf_additiv,
                                                            prap_rabatt = rabatt.rabf_rabatt
                                                        }).ToList();
        }
    }
}
