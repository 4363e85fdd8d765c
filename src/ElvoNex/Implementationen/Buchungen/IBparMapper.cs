/*
 * Declares the data mapper for Bpar records, with EDI file updates, KennzahlenWerteBpar per
 * keyAgru and keyAaus, and Filterkriterium lookups with or without a supplier order number.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IBparMapper : IDatenMapper<Bpar>
    {
        /// <summary>
        /// Aktualisiert die Edi Datei Infos
        /// </summary>
        FehlerObjekt AktualisiereEdiDateiInfos(ServerParameter serverParameter, int bestNr, string bestDatei);

        /// <summary>
        /// Unlike the other members, this takes no ServerParameter and returns nothing; it works
        /// from the IBuchungDispoPlus alone.
        /// </summary>
        void ErzeugePositionFuer(IBuchungDispoPlus buchung);

        KennzahlenWerteBpar HoleKennzahlenWerte(ServerParameter parameter, int keyAgru, byte keyAaus);

        IList<Bpar> HoleAlleFuerAuftragsNrLieferant(ServerParameter parameter, IList<Filterkriterium> filter, string auftragsnr);
        IList<Bpar> HoleAlleOhneAuftragsNrLieferant(ServerParameter parameter, IList<Filterkriterium> filter);
    }
}
