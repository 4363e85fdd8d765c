using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Corrects the price bands (Preislagen) of an article execution's evaluation data.
    /// </summary>
    public interface IBucherPreislagenKorrektur : IBucher
    {
    }
}
