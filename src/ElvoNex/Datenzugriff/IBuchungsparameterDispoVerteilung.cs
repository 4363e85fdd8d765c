/*
 * Declares the values of a DispoVerteilung booking from one branch to another for an article, with
 * Sortiment, date and a Lieferschein byte.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterDispoVerteilung
    {
        int VonKeyFiliale { get; set; }

        int AnKeyFiliale { get; set; }

        int KeyAgru { get; set; }

        byte KeyAaus { get; set; }

        string Sortiment { get; set; }

        DateTime Buchungsdatum { get; set; }

        byte Lieferschein { get; set; }
    }
}
