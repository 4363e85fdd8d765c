namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of one position of the procedure ipos_buch_dispominus.
    /// </summary>
    public class BuchungsparameterDispoMinusPosition : IBuchungsparameterDispoMinusPosition
    {
        public byte PosRef { get; set; }

        public decimal Menge { get; set; }

        public int Bestellnummer { get; set; }

        public short LaufendeNummer { get; set; }

        public string Referenz { get; set; }
    }
}
