using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisLagerRetourenFilialverschiebung : Buchungsergebnis
    {
        /// <summary>
        /// The keys of the new return positions, in the order the procedure gave them.
        /// </summary>
        public List<int> SchluesselRetourenpositionen { get; set; }
    }
}
