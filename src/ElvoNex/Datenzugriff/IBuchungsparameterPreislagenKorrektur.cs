/*
 * Holds the two keys KeyAgru and KeyAaus of a price-level correction booking as settable
 * properties.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterPreislagenKorrektur
    {
        int KeyAgru { get; set; }

        byte KeyAaus { get; set; }
    }
}
