using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Applies the discounts to the gross purchase price in their order: article and order
    /// discount when they stand at the start (article first, as their running numbers -1 and 0
    /// place them), then the conditions by running number, then the order and article discount
    /// that stand at the end. An additive discount is added to the additive discounts directly
    /// before it, a multiplicative one is taken from what those leave. The purchase costs are
    /// added to the result, which is rounded to two places.
    /// Example: gross 100, conditions 10 % and 5 % additive, then 10 % multiplicative:
    /// 100 * 0.85 * 0.9 = 76.50.
    /// </summary>
    public class DispoPlusEkNettoBerechner : IDispoPlusEkNettoBerechner
    {
        public decimal BerechneEkNetto(int keyFili, decimal ekBrutto, decimal ekKosten, ErweiterteRabattParameter rabattParameter)
        {
            decimal preis = ekBrutto;
            decimal additiveSumme = 0;

            foreach (var rabatt in _ErmittleRabattfolge(keyFili, rabattParameter))
            {
                if (rabatt.Item2)
                {
                    additiveSumme += rabatt.Item1;
                    continue;
                }

                preis = preis * (1 - additiveSumme / 100) * (1 - rabatt.Item1 / 100);
                additiveSumme = 0;
            }

            preis = preis * (1 - additiveSumme / 100);
            return Math.Round(preis + ekKosten, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The discounts as (rate, additive) in the order they apply. Conditions of another branch
        /// do not count; those without a branch count for every branch. Rates of 0 are left out.
        /// </summary>
        private static IEnumerable<Tuple<decimal, bool>> _ErmittleRabattfolge(int keyFili, ErweiterteRabattParameter rabattParameter)
        {
            var folge = new List<Tuple<decimal, bool>>();
            if (rabattParameter == null)
            {
                return folge;
            }

            var zusatz = rabattParameter.Zusatzrabatte ?? new ErweiterteZusatzrabatte();
            var artikel = Tuple.Create(zusatz.Artikelrabatt, zusatz.SummierungsArtArtikel == RabattSummierungsArt.Additiv);
            var auftrag = Tuple.Create(zusatz.Auftragsrabatt, zusatz.SummierungsArtAuftrag == RabattSummierungsArt.Additiv);

            if (zusatz.ArtikelrabattAmAnfang) folge.Add(artikel);
            if (zusatz.AuftragsrabattAmAnfang) folge.Add(auftrag);

            folge.AddRange((rabattParameter.AkekListe ?? new List<Akek>())
                .Where(x => x.akek_key_fili == null || x.akek_key_fili == 0 || x.akek_key_fili == keyFili)
                .OrderBy(x => x.akek_lfdnr)
                .Select(x => Tuple.Create(x.akek_rabatt, x.akek_additiv)));

            if (!zusatz.AuftragsrabattAmAnfang) folge.Add(auftrag);
            if (!zusatz.ArtikelrabattAmAnfang) folge.Add(artikel);

            return folge.Where(x => x.Item1 != 0);
        }
    }
}
