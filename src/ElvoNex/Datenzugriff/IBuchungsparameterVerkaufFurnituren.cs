/*
 * Holds the values of one sale of Furnitur items, a smaller set than a full sale: it has no
 * KeyAaus, Artkz, currency or Kurs, but the same prices, date, receipt, till and AgruPr values.
 * Only Wetter and KeyKund are nullable.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterVerkaufFurnituren
    {
        int KeyAgru { get; set; }

        int KeyFili { get; set; }

        decimal Menge { get; set; }

        decimal VkAkt { get; set; }

        decimal VkIst { get; set; }

        short? Wetter { get; set; }

        DateTime BuchDatum { get; set; }

        int KeyPers { get; set; }

        int? KeyKund { get; set; }

        string Referenz { get; set; }

        string RedGru { get; set; }

        int Kasse { get; set; }

        int KeyKast { get; set; }

        int BonNr { get; set; }

        int BonPos { get; set; }

        decimal AgruPrwert { get; set; }

        string AgruPrae { get; set; }

        int AgruPrStatus { get; set; }
    }
}
