/*
 * Declares the values for DruckjobsKarteikarten: the article keys, MaxDjobNr and DruckTyp.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterDruckjobsKarteikarten
    {
        int KeyAgru { get; set; }

        byte KeyAaus { get; set; }

        int MaxDjobNr { get; set; }

        int DruckTyp { get; set; }
    }
}
