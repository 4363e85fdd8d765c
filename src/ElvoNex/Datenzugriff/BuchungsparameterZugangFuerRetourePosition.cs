namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The return that one call of ipos_buch_zugangfuerretoure books.
    /// </summary>
    public class BuchungsparameterZugangFuerRetourePosition
    {
        public int KeyRetoure { get; set; }
    }
}
