namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of one position of the procedure ipos_buch_dispominus.
    /// </summary>
    public interface IBuchungsparameterDispoMinusPosition
    {
        byte PosRef { get; set; }

        decimal Menge { get; set; }

        int Bestellnummer { get; set; }

        short LaufendeNummer { get; set; }

        string Referenz { get; set; }
    }
}
