namespace ElvoNex.Tools.Basis
{
    /// <summary>
    /// Builds the PC name a booking's procedure works under.
    /// </summary>
    public interface IPcNameErsteller
    {
        string Erstelle(short editor);
    }
}
