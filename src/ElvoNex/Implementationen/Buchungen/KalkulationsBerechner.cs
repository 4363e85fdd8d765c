using System;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Markup as the factor selling price / net purchase price, rounded to two places; the gross
    /// purchase price stands in when there is no net price, and without any purchase price the
    /// markup is 0.
    /// </summary>
    public class KalkulationsBerechner : IKalkulationsBerechner
    {
        public decimal BerechneKalkulation(decimal ekNetto, decimal ekBrutto, decimal vk)
        {
            var ek = ekNetto != 0 ? ekNetto : ekBrutto;
            if (ek == 0)
            {
                return 0;
            }

            return Math.Round(vk / ek, 2, MidpointRounding.AwayFromZero);
        }
    }
}
