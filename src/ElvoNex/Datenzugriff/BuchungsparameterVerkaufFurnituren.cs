/*
 * Carries the values of a VerkaufFurnituren booking, implementing
 * IBuchungsparameterVerkaufFurnituren. It keeps only KeyAgru of the article keys, with no KeyAaus,
 * Artkz or PosRef.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_verkauffurnituren.
    /// </summary>
    public class BuchungsparameterVerkaufFurnituren : IBuchungsparameterVerkaufFurnituren
    {
        public int KeyAgru { get; set; }

        public int KeyFili { get; set; }

        public decimal Menge { get; set; }

        public decimal VkAkt { get; set; }

        public decimal VkIst { get; set; }

        /// <summary>
        /// Wetter and KeyKund are nullable; all other values default to 0, null or
        /// DateTime.MinValue.
        /// </summary>
        public short? Wetter { get; set; }

        public DateTime BuchDatum { get; set; }

        public int KeyPers { get; set; }

        public int? KeyKund { get; set; }

        public string Referenz { get; set; }

        public string RedGru { get; set; }

        public int Kasse { get; set; }

        public int KeyKast { get; set; }

        public int BonNr { get; set; }

        public int BonPos { get; set; }

        public decimal AgruPrwert { get; set; }

        public string AgruPrae { get; set; }

        public int AgruPrStatus { get; set; }
    }
}
