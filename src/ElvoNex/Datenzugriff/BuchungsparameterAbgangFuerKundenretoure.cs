/*
 * Plain settable values for one call of the procedure. Nothing is checked, so any number left
 * unset reaches the call as 0.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_abgangfuerkundenretoure.
    /// </summary>
    public class BuchungsparameterAbgangFuerKundenretoure : IBuchungsparameterAbgangFuerKundenretoure
    {
        public int KeyAgru { get; set; }

        public byte KeyAaus { get; set; }

        public int KeyFili { get; set; }

        public byte KeyPosRef { get; set; }

        public decimal Menge { get; set; }

        public decimal VkIst { get; set; }

        public decimal EkNetto { get; set; }

        public decimal EkBrutto { get; set; }

        public int KeyPers { get; set; }

        /// <summary>
        /// Unlike every other key here, this one may be null.
        /// </summary>
        public int? KeyKund { get; set; }

        public int BonNr { get; set; }
    }
}
