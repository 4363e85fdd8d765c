/*
 * Values for one call of the procedure. Nothing is checked, so BuchArt and DruckTyp accept any
 * number and KeyKund may be null. MaxDjobNr and Ettyp are passed on exactly as set.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_prnj_etiketten_create.
    /// </summary>
    public class BuchungsparameterDruckjobsEtiketten : IBuchungsparameterDruckjobsEtiketten
    {
        public int KeyAgru { get; set; }

        public byte KeyAaus { get; set; }

        public int KeyFili { get; set; }

        public byte PosRef { get; set; }

        public decimal Menge { get; set; }

        public byte BuchArt { get; set; }

        public DateTime PreisDatum { get; set; }

        public int DruckTyp { get; set; }

        public int? KeyKund { get; set; }

        public int MaxDjobNr { get; set; }

        public string Ettyp { get; set; }
    }
}
