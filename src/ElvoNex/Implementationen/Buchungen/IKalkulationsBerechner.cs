namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Computes the markup (Kalkulation) of a price: the selling price over the purchase price.
    /// </summary>
    public interface IKalkulationsBerechner
    {
        decimal BerechneKalkulation(decimal ekNetto, decimal ekBrutto, decimal vk);
    }
}
