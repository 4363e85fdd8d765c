/*
 * Carries the values of a ZugangAbgang booking, implementing IBuchungsparameterZugangAbgang, with
 * Buchart choosing the kind of booking as a byte.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_zugangabgang.
    /// </summary>
    public class BuchungsparameterZugangAbgang : IBuchungsparameterZugangAbgang
    {
        public byte Mandant { get; set; }

        /// <summary>
        /// Editor is a short here, while the Wareneingang values use int.
        /// </summary>
        public short Editor { get; set; }

        public int KeyAgru { get; set; }

        public byte KeyAaus { get; set; }

        public int KeyFili { get; set; }

        public byte Buchart { get; set; }

        public string Sortiment { get; set; }

        public string Memo { get; set; }

        public DateTime Buchdatum { get; set; }

        public byte DjLieferschein { get; set; }

        /// <summary>
        /// Bridge defaults to false when unset.
        /// </summary>
        public bool Bridge { get; set; }

        public int Buchgrund { get; set; }
    }
}
