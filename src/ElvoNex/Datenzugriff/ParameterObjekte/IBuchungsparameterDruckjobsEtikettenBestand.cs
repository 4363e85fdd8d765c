/*
 * Holds the keys, print type, label type, stock types and the highest print job number for a label
 * print booking.
 */
using System;

namespace ElvoNex.Datenzugriff.ParameterObjekte
{
    public interface IBuchungsparameterDruckjobsEtikettenBestand
    {
        int KeyAgru { get; set; }

        byte KeyAaus { get; set; }

        int DruckTyp { get; set; }

        string EtikettenTyp { get; set; }

        int Bestandsarten { get; set; }

        int MaxDjobNr { get; set; }
    }
}
