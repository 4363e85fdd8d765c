/*
 * Holds a transfer receipt booking: PcName, the byte Lieferschein and the list of positions to
 * book.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterTransfereingang
    {
        string PcName { get; set; }

        byte Lieferschein { get; set; }

        IList<BuchungTransfereingangPosition> Positionen { get; set; }
    }
}
