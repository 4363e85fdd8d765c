/*
 * Values for ipos_buch_filialverschiebung_ohne_transferkonto: a PC name, Lieferschein, the
 * NegativerBestandErlaubt flag and the positions. When unset, the flag is false and Positionen is
 * null.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_filialverschiebung_ohne_transferkonto.
    /// </summary>
    public class BuchungsparameterFilialverschiebung : IBuchungsparameterFilialverschiebung
    {
        public string PcName { get; set; }

        public byte Lieferschein { get; set; }

        public bool NegativerBestandErlaubt { get; set; }

        public IList<BuchungFilialverschiebungPosition> Positionen { get; set; }
    }
}
