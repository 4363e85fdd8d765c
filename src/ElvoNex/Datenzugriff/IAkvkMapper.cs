using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAkvkMapper : IDatenMapper<Akvk>
    {
        /// <summary>
        /// The calculation rules of one supplier, ordered by the purchase price they reach up to.
        /// </summary>
        IList<Akvk> HoleAlleFuerLieferanten(ServerParameter serverParameter, int keyLief);
    }
}
