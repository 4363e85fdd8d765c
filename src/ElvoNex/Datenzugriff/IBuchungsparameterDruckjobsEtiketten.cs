/*
 * Declares the values for creating DruckjobsEtiketten: the article position, quantity, BuchArt,
 * price date, print type, an optional customer, MaxDjobNr and Ettyp.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterDruckjobsEtiketten
    {
        int KeyAgru { get; set; }

        byte KeyAaus { get; set; }

        int KeyFili { get; set; }

        byte PosRef { get; set; }

        decimal Menge { get; set; }

        byte BuchArt { get; set; }

        DateTime PreisDatum { get; set; }

        int DruckTyp { get; set; }

        int? KeyKund { get; set; }

        int MaxDjobNr { get; set; }

        string Ettyp { get; set; }
    }
}
