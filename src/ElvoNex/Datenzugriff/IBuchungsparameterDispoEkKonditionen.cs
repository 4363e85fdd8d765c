/*
 * Declares the values of a DispoEkKonditionen booking: the order keys, article, currency and a
 * list of concrete position objects.
 */
using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterDispoEkKonditionen
    {
        byte Mandant { get; set; }

        int BestNr { get; set; }

        int KeyAgru { get; set; }

        byte KeyAaus { get; set; }

        short LfdNr { get; set; }

        string Waehrung { get; set; }

        IList<BuchungsparameterDispoEkKonditionenPosition> Positionen { get; set; }
    }
}
