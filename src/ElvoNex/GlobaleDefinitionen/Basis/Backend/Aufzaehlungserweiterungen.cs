using System;
using System.Collections.Generic;

namespace ElvoNex.GlobaleDefinitionen.Basis.Backend
{
    /// <summary>
    /// Extension methods on sequences that .NET Framework lacks.
    /// </summary>
    public static class Aufzaehlungserweiterungen
    {
        /// <summary>
        /// The elements with distinct keys, each key's first element, in the order of the sequence.
        /// </summary>
        public static IEnumerable<T> DistinctBy<T, TSchluessel>(this IEnumerable<T> quelle, Func<T, TSchluessel> schluessel)
        {
            var gesehen = new HashSet<TSchluessel>();
            foreach (T element in quelle)
            {
                if (gesehen.Add(schluessel(element)))
                {
                    yield return element;
                }
            }
        }
    }
}
