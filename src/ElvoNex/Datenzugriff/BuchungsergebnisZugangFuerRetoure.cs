using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisZugangFuerRetoure : Buchungsergebnis
    {
        public BuchungsergebnisZugangFuerRetoure()
        {
            RetoureKeys = new List<int>();
        }

        /// <summary>
        /// The keys of the booked returns, as the procedure gives them back, one a call.
        /// </summary>
        public IList<int> RetoureKeys { get; set; }
    }
}
