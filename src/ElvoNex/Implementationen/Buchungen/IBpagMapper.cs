/*
 * Declares the data mapper for Bpag records. Beyond IDatenMapper it adds queries by keyAgru and
 * keyAaus over a date range, lookups through a Filterkriterium list with or without a supplier
 * order number, quantity sums, and updates of EDI file info and of distribution by keyVert.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;



namespace ElvoNex.Implementationen.Buchungen
{
    public interface IBpagMapper : IDatenMapper<Bpag>
    {
        /// <summary>
        /// Aktualisiert die Edi Datei Infos
        /// </summary>
        FehlerObjekt AktualisiereEdiDateiInfos(ServerParameter serverParameter, int bestNr, String bestDatei);

        ObservableCollection<Bpag> ErmittleDisposFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus, DateTime von, DateTime bis);
        IList<Bpag> HoleAlleFuerAuftragsNrLieferant(ServerParameter parameter, IList<Filterkriterium> filter, string auftragsNrLieferant);
        IList<Bpag> HoleAlleOhneAuftragsNrLieferant(ServerParameter parameter, IList<Filterkriterium> filter);
        DateTime? ErmittleNaechstenLieferterminFuer(ServerParameter parameter, int keyAgru, byte keyAaus);
        int ErmittleDispomengeDerNaechsten7Tage(ServerParameter parameter);
        int ErmittleNosDispomenge(ServerParameter parameter);
        FehlerObjekt AktualisiereVerteilung(ServerParameter serverParameter, IList<BpagParameter> parameterListe, int keyVert);
        /// <summary>
        /// The number of branches comes back inside a Bpag object, not as an int.
        /// </summary>
        Bpag ErmittleAnzahlDerFilialenImAuftrag(ServerParameter parameter, int bestNr);
    }
}
