namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// One row of the procedure's answer: the key of a new return position (column KeyRvwp).
    /// </summary>
    public class BuchungsrueckgabewertLagerRetourenFilialverschiebung
    {
        public int SchluesselRetourenPosition { get; set; }
    }
}
