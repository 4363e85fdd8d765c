namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// A size of the returned article with its quantity.
    /// </summary>
    public class BuchungsparameterLagerRetourenFilialverschiebungPosition
    {
        public byte PosRef { get; set; }

        public int Menge { get; set; }
    }
}
