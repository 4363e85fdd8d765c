/*
 * Declares the values of an AuswahlRuecknahme booking: the article position with its prices and
 * date, the awal receipt keys, the own receipt keys and an optional document reference.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterAuswahlRuecknahme
    {
        int BonNr { get; set; }

        int KeyAgru { get; set; }

        byte KeyAaus { get; set; }

        int KeyFili { get; set; }

        byte PosRef { get; set; }

        decimal Menge { get; set; }

        decimal VkAkt { get; set; }

        decimal VkIst { get; set; }

        short? Wetter { get; set; }

        DateTime VkDatum { get; set; }

        int KeyPers { get; set; }

        int? KeyKund { get; set; }

        DateTime EditDat { get; set; }

        string Waehrung { get; set; }

        string Referenz { get; set; }

        /// <summary>
        /// The five Awal values are non-nullable ints here, whereas the KassenBonPositionen values
        /// use nullable awal fields.
        /// </summary>
        int AwalKeyFili { get; set; }

        int AwalKasse { get; set; }

        int AwalKeyKast { get; set; }

        int AwalBonNr { get; set; }

        int AwalBonPos { get; set; }

        /// <summary>
        /// IstStorniert is the only flag among these values.
        /// </summary>
        bool IstStorniert { get; set; }

        int Kasse { get; set; }

        int KeyKast { get; set; }

        int BonPos { get; set; }

        /// <summary>
        /// KeyBlgk is nullable and may stay null.
        /// </summary>
        int? KeyBlgk { get; set; }

        string BelegNummer { get; set; }
    }
}
