/*
 * Holds the values for cancelling a transfer receipt: PcName, the byte Lieferschein, two byte
 * settings, one bool setting and the list of positions it covers.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterTransfereingangStorno
    {
        string PcName { get; set; }

        byte Lieferschein { get; set; }

        byte NegativerBestandErlaubt { get; set; }

        byte StornoalsRetouren { get; set; }

        bool IstEmpfangStornoOhneTransferkonto { get; set; }

        IList<BuchungTransfereingangPosition> Positionen { get; set; }
    }
}
