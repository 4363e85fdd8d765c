using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_preislagenkorrektur.
    /// </summary>
    public class BuchungsparameterPreislagenKorrektur : IBuchungsparameterPreislagenKorrektur
    {
        public int KeyAgru { get; set; }

        public byte KeyAaus { get; set; }
    }
}
