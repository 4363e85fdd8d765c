using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_vkauswertkorrektur.
    /// </summary>
    public class BuchungsparameterVkAuswertKorrektur : IBuchungsparameterVkAuswertKorrektur
    {
        public int KeyAgru { get; set; }

        public byte KeyAaus { get; set; }

        public DateTime AbDatum { get; set; }
    }
}
