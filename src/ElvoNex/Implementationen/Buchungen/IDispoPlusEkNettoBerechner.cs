using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Computes the net purchase price of a branch from the gross price, the purchase costs and
    /// the supplier's discounts.
    /// </summary>
    public interface IDispoPlusEkNettoBerechner
    {
        decimal BerechneEkNetto(int keyFili, decimal ekBrutto, decimal ekKosten, ErweiterteRabattParameter rabattParameter);
    }
}
