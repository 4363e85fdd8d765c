using System;

namespace ElvoNex.Datenzugriff.ParameterObjekte
{
    /// <summary>
    /// The values of the procedure ipos_buch_prnj_etiketten_bestand_create: one label job for the
    /// stock of an article variant.
    /// </summary>
    public class BuchungsparameterDruckjobsEtikettenBestand : IBuchungsparameterDruckjobsEtikettenBestand
    {
        public int KeyAgru { get; set; }

        public byte KeyAaus { get; set; }

        public int DruckTyp { get; set; }

        public string EtikettenTyp { get; set; }

        public int Bestandsarten { get; set; }

        public int MaxDjobNr { get; set; }
    }
}
