/*
 * Holds the settable values of one sale booking: keys, quantity, the prices VkAkt and VkIst, date,
 * receipt, till and position numbers, currency with its Kurs, Aktion, Furnitur and reason texts.
 * It mirrors the return booking values, but it names the position reference PosRef rather than
 * KeyPosRef and puts KeyAaus first.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterVerkauf
    {
        byte KeyAaus { get; set; }

        int KeyAgru { get; set; }

        int KeyFili { get; set; }

        short Artkz { get; set; }

        byte PosRef { get; set; }

        decimal Menge { get; set; }

        decimal VkAkt { get; set; }

        decimal VkIst { get; set; }

        short? Wetter { get; set; }

        DateTime BuchDatum { get; set; }

        int KeyPers { get; set; }

        int? KeyKund { get; set; }

        string RedGru { get; set; }

        /// <summary>
        /// Nullable like Wetter and KeyKund, so a sale can carry no Praemie.
        /// </summary>
        decimal? Praemie { get; set; }

        int Aktion { get; set; }

        string Waehrung { get; set; }

        short Furnitur { get; set; }

        int BonNr { get; set; }

        decimal Kurs { get; set; }

        string Referenz { get; set; }

        string ReklGru { get; set; }

        int Kasse { get; set; }

        int KeyKast { get; set; }

        int BonPos { get; set; }

        decimal AgruPrwert { get; set; }

        string AgruPrae { get; set; }

        int AgruPrStatus { get; set; }
    }
}
