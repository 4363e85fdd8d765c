using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Corrects the sales evaluation data of an article execution from AbDatum on.
    /// </summary>
    public interface IBucherVkAuswertKorrektur : IBucher
    {
    }
}
