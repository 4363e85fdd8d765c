/*
 * Values for one call of the procedure: the VonKeyFiliale and AnKeyFiliale keys, article keys,
 * Sortiment, booking date and Lieferschein. Nothing stops both Filiale keys from being equal.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_dispoverteilung.
    /// </summary>
    public class BuchungsparameterDispoVerteilung : IBuchungsparameterDispoVerteilung
    {
        public int VonKeyFiliale { get; set; }

        public int AnKeyFiliale { get; set; }

        public int KeyAgru { get; set; }

        public byte KeyAaus { get; set; }

        public string Sortiment { get; set; }

        public DateTime Buchungsdatum { get; set; }

        public byte Lieferschein { get; set; }
    }
}
