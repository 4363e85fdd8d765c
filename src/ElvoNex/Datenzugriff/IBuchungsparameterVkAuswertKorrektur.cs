/*
 * Holds the two keys and the start date AbDatum of a sales evaluation correction.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterVkAuswertKorrektur
    {
        int KeyAgru { get; set; }

        byte KeyAaus { get; set; }

        DateTime AbDatum { get; set; }
    }
}
