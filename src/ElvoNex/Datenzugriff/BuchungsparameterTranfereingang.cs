/*
 * Carries the PcName, the Lieferschein flag byte and the list of positions for a Transfereingang
 * booking, implementing IBuchungsparameterTransfereingang.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_transfereingang.
    /// </summary>
    public class BuchungsparameterTranfereingang : IBuchungsparameterTransfereingang
    {
        public string PcName { get; set; }

        public byte Lieferschein { get; set; }

        /// <summary>
        /// Null until assigned; nothing here creates an empty list.
        /// </summary>
        public IList<BuchungTransfereingangPosition> Positionen { get; set; }
    }
}
