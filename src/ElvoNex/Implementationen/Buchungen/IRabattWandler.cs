using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Turns free discount lines into the records another table keeps them in.
    /// </summary>
    public interface IRabattWandler
    {
        IList<T> Wandle<T>(IEnumerable<Rabf> rabatte) where T : class;
    }
}
