/*
 * Declares a data mapper for Artikelpreise that adds price lookups keyed by keyAgru and keyAaus:
 * an end date, prices with history, current Arvk sales prices for a branch and a date, the dates
 * of future prices, and deleting future prices from a given date.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;



namespace ElvoNex.Implementationen.Buchungen
{
    public interface IArtikelpreiseMapper : IDatenMapper<Artikelpreise>
    {
        DateTime? HoleBisDatum(ServerParameter parameter, int keyAgru, byte keyAaus);

        Artikelpreise LadeArtikelPreiseMitHistorie(ServerParameter parameter, int keyAgru, byte keyAaus);

        Arvk HoleAktuelleVerkaufsPreiseFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus, int keyFili, byte posRef, DateTime preisDatum);

        IList<DateTime> HoleAlleDatumswerteVonZukuenftigenPreisen(ServerParameter serverparameter, int keyAgru, byte keyAaus);

        void LoescheZukuenftigePreise(ServerParameter serverParameter, int keyAgru, byte keyAaus, DateTime loeschDatum);
    
    }
}
