/*
 * Carries the values of a Transfereingang storno: PcName, several option switches and the
 * positions, implementing IBuchungsparameterTransfereingangStorno.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_transfereingangstorno.
    /// </summary>
    public class BuchungsparameterTransfereingangStorno : IBuchungsparameterTransfereingangStorno
    {
        public string PcName { get; set; }

        public byte Lieferschein { get; set; }

        /// <summary>
        /// NegativerBestandErlaubt and StornoalsRetouren are bytes, while
        /// IstEmpfangStornoOhneTransferkonto is a bool, so the types must be kept as they are.
        /// </summary>
        public byte NegativerBestandErlaubt { get; set; }

        public byte StornoalsRetouren { get; set; }

        public bool IstEmpfangStornoOhneTransferkonto { get; set; }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        public IList<BuchungTransfereingangPosition> Positionen { get; set; }
    }
}
