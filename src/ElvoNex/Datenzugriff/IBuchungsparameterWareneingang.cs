/*
 * Holds the header of a goods receipt booking: client, editor, dates, delivery note and invoice
 * numbers, Valuta, whether the received quantity may exceed the planned one, and its positions.
 */
using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterWareneingang
    {
        byte KeyAaus { get; set; }

        int KeyAgru { get; set; }

        byte Mandant { get; set; }

        int Editor { get; set; }

        DateTime EingangsDatum { get; set; }

        string LieferscheinNr { get; set; }

        string RechnungsNr { get; set; }

        DateTime Rechnungsdatum { get; set; }

        int DjLieferschein { get; set; }

        string Beig { get; set; }

        int Valuta { get; set; }

        bool WeMengeGroesserDispoMengeErlaubt { get; set; }

        /// <summary>
        /// Because it is named Positionen, SpAusfuehrer, given an object with this public property,
        /// calls its procedure once per entry.
        /// </summary>
        IList<IBuchungsparameterWareneingangPosition> Positionen { get; set; }
    }
}
