/*
 * Carries the values of a Wareneingang storno, implementing IBuchungsparameterWareneingangStorno,
 * as unchecked auto-properties.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedure ipos_buch_wareneingangstorno.
    /// </summary>
    public class BuchungsparameterWareneingangStorno : IBuchungsparameterWareneingangStorno
    {
        public byte Mandant { get; set; }

        public int Editor { get; set; }

        public int KeyAgru { get; set; }

        public byte KeyAaus { get; set; }

        public int KeyFili { get; set; }

        public string Sortiment { get; set; }

        /// <summary>
        /// DjLieferschein is a byte here, while BuchungsparameterWareneingang uses int for the same
        /// name.
        /// </summary>
        public byte DjLieferschein { get; set; }

        public string BkorReferenz { get; set; }

        public int KeyPers { get; set; }
    }
}
