using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_prnj_kartei_create.
    /// </summary>
    public class BuchungsparameterDruckjobsKarteikarten : IBuchungsparameterDruckjobsKarteikarten
    {
        public int KeyAgru { get; set; }

        public byte KeyAaus { get; set; }

        public int MaxDjobNr { get; set; }

        public int DruckTyp { get; set; }
    }
}
