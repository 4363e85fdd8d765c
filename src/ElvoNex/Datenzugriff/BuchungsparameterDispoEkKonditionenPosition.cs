/*
 * Plain settable values with no checks; KeyAkez and KeyWpag are the only ones that may be null.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of one position of the procedure ipos_buch_dispoekkonditionen.
    /// </summary>
    public class BuchungsparameterDispoEkKonditionenPosition
    {
        public int KeyFili { get; set; }

        /// <summary>
        /// A byte, so PosRef can only range from 0 to 255.
        /// </summary>
        public byte PosRef { get; set; }

        public decimal EkNetto { get; set; }

        public decimal EkBrutto { get; set; }

        public decimal EkLief { get; set; }

        public decimal EkKosten { get; set; }

        public decimal Kurs { get; set; }

        public int? KeyAkez { get; set; }

        public int? KeyWpag { get; set; }
    }
}
