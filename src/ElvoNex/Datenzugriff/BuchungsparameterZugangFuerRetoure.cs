using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_zugangfuerretoure.
    /// </summary>
    public class BuchungsparameterZugangFuerRetoure : IBuchungsparameterZugangFuerRetoure
    {
        public DateTime BuchDatum { get; set; }

        public bool Gutschrift { get; set; }

        public string Lieferantenantwort { get; set; }

        public int KeyFiliBestand { get; set; }

        public bool BestandGebucht { get; set; }

        public bool Kundeinformiert { get; set; }

        public IList<int> RetourenKeys { get; set; }

        /// <summary>
        /// One procedure call for each return key, with the values above.
        /// </summary>
        public IEnumerable<BuchungsparameterZugangFuerRetourePosition> Positionen
        {
            get
            {
                return (RetourenKeys ?? new List<int>())
                    .Select(key => new BuchungsparameterZugangFuerRetourePosition { KeyRetoure = key })
                    .ToList();
            }
        }
    }
}
