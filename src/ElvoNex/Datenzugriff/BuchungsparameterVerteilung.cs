namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The values of the procedures ipos_buch_verteilung_ohne_transferkonto and
    /// ipos_buch_verteilung_mit_transferkonto; they read the goods movements stored under PcName.
    /// </summary>
    public class BuchungsparameterVerteilung : IBuchungsparameterVerteilung
    {
        public string PcName { get; set; }

        public byte Lieferschein { get; set; }

        public bool NegativerBestandErlaubt { get; set; }
    }
}
