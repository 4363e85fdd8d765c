/*
 * Declares the values of a Filialverschiebung booking: PcName, a Lieferschein byte, a
 * negative-stock switch and the positions.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterFilialverschiebung
    {
        string PcName { get; set; }

        byte Lieferschein { get; set; }

        bool NegativerBestandErlaubt { get; set; }

        IList<BuchungFilialverschiebungPosition> Positionen { get; set; }
    }
}
