/*
 * Holds PcName, the byte Lieferschein and whether a distribution booking may leave negative stock.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterVerteilung
    {
        string PcName { get; set; }

        byte Lieferschein { get; set; }

        bool NegativerBestandErlaubt { get; set; }
    }
}
