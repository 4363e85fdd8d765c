/*
 * Settable values for one call of the procedure: keys, quantity, prices, dates, texts and a second
 * set of Awal-prefixed fields. Nothing is checked or defaulted. Unset DateTime properties hold
 * DateTime.MinValue, strings hold null and numbers hold 0.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_auswahlruecknahme.
    /// </summary>
    public class BuchungsparameterAuswahlRuecknahme : IBuchungsparameterAuswahlRuecknahme
    {
        public int BonNr { get; set; }

        public int KeyAgru { get; set; }

        public byte KeyAaus { get; set; }

        public int KeyFili { get; set; }

        public byte PosRef { get; set; }

        public decimal Menge { get; set; }

        public decimal VkAkt { get; set; }

        public decimal VkIst { get; set; }

        /// <summary>
        /// Wetter, KeyKund and KeyBlgk are the only nullable numbers in this class.
        /// </summary>
        public short? Wetter { get; set; }

        public DateTime VkDatum { get; set; }

        public int KeyPers { get; set; }

        public int? KeyKund { get; set; }

        public DateTime EditDat { get; set; }

        public string Waehrung { get; set; }

        public string Referenz { get; set; }

        /// <summary>
        /// The Awal fields stand beside KeyFili, Kasse, KeyKast, BonNr and BonPos as separate
        /// properties. Setting one set leaves the other at 0.
        /// </summary>
        public int AwalKeyFili { get; set; }

        public int AwalKasse { get; set; }

        public int AwalKeyKast { get; set; }

        public int AwalBonNr { get; set; }

        public int AwalBonPos { get; set; }

        public bool IstStorniert { get; set; }

        public int Kasse { get; set; }

        public int KeyKast { get; set; }

        public int BonPos { get; set; }

        public int? KeyBlgk { get; set; }

        public string BelegNummer { get; set; }
    }
}
