/*
 * Carries the header of a Wareneingang booking, such as delivery note, invoice and date data,
 * together with its list of positions, implementing IBuchungsparameterWareneingang.
 */
using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_wareneingang.
    /// </summary>
    public class BuchungsparameterWareneingang : IBuchungsparameterWareneingang
    {
        public byte KeyAaus { get; set; }

        public int KeyAgru { get; set; }

        public byte Mandant { get; set; }

        public int Editor { get; set; }

        public DateTime EingangsDatum { get; set; }

        public string LieferscheinNr { get; set; }

        public string RechnungsNr { get; set; }

        /// <summary>
        /// Rechnungsdatum and EingangsDatum are not nullable, so unset dates read as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime Rechnungsdatum { get; set; }

        public int DjLieferschein { get; set; }

        public string Beig { get; set; }

        public int Valuta { get; set; }

        public bool WeMengeGroesserDispoMengeErlaubt { get; set; }

        /// <summary>
        /// Typed as a list of the position interface, so any implementation, such as
        /// BuchungsparameterWareneingangPosition, can be added; null until assigned.
        /// </summary>
        public IList<IBuchungsparameterWareneingangPosition> Positionen { get; set; }
    }
}
