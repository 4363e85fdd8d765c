/*
 * Holds the values of a stock receipt or issue booking: client, editor, keys, the byte Buchart,
 * Sortiment, Memo, date, DjLieferschein, the Bridge flag and Buchgrund. Here Editor is a short.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterZugangAbgang
    {
        byte Mandant { get; set; }

        short Editor { get; set; }

        int KeyAgru { get; set; }

        byte KeyAaus { get; set; }

        int KeyFili { get; set; }

        byte Buchart { get; set; }

        string Sortiment { get; set; }

        string Memo { get; set; }

        DateTime Buchdatum { get; set; }

        byte DjLieferschein { get; set; }

        bool Bridge { get; set; }

        int Buchgrund { get; set; }
    }
}
