/*
 * Holds the settable values of one return booking: several keys, the quantity Menge, the prices
 * VkAkt and VkIst, the booking date, receipt, till and position numbers, currency, reason texts
 * and AgruPr values. Wetter and KeyKund are the only nullable value types, so only they can be
 * left without a value.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterRuecknahme
    {
        int KeyAgru { get; set; }

        byte KeyAaus { get; set; }

        int KeyFili { get; set; }

        short Artkz { get; set; }

        byte KeyPosRef { get; set; }

        decimal Menge { get; set; }

        decimal VkAkt { get; set; }

        decimal VkIst { get; set; }

        short? Wetter { get; set; }

        DateTime BuchDatum { get; set; }

        int KeyPers { get; set; }

        int? KeyKund { get; set; }

        string Waehrung { get; set; }

        int BonNr { get; set; }

        string Referenz { get; set; }

        string RedGru { get; set; }

        string ReklGru { get; set; }

        int Kasse { get; set; }

        int KeyKast { get; set; }

        int BonPos { get; set; }

        decimal AgruPrwert { get; set; }

        string AgruPrae { get; set; }

        int AgruPrStatus { get; set; }
    }
}
