/*
 * Declares the data mapper for Bkop records. It extends IDatenMapper with queries by
 * Auftragsnummer, Bestellnummer, keyLief or keyAgru, and with updates to status, EDI file info,
 * remarks, season and supplier. Every member takes a ServerParameter first. Failures come back
 * either as a FehlerObjekt or as a sequence of Fehler, depending on the member.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IBkopMapper : IDatenMapper<Bkop>
    {
        /// <summary>
        /// Aktualisiert die Edi Datei Infos
        /// </summary>
        FehlerObjekt AktualisiereEdiDateiInfos(ServerParameter serverParameter, int bestNr, String bestDatei, String auftragsNr);

        /// <summary>
        /// Sucht den letzten offenen Auftrag
        /// </summary>
        IList<Bkop> SucheOffenenAuftrag(ServerParameter serverParameter, int keyLief, string bkopBeig, int? keyFiliLieferort);
        
        string HoleLetzteAuftragsnummer(ServerParameter parameter, string auftragsnummer);
        
        void AktualisiereEditDatFuerBestNr(ServerParameter serverParameter, int bestNr);
        
        IList<string> HoleAuftragsnummern(ServerParameter serverParameter, string auftragsnummer);

        /// <summary>
        /// The nullable int lets an implementation return no key, so callers must check for null.
        /// </summary>
        int? HoleKeyLiefDerLetztenBestellungFuer(ServerParameter serverParameter, int keyAgru);

        void AktualisiereMitStatusWeUndAuftragsNrLieferant(ServerParameter serverParameter, int bestNr, byte statusWe, string auftragsNrLieferant, string hinweis);

        /// <summary>
        /// Unlike most updates here, this reports problems as a Fehler sequence rather than a
        /// FehlerObjekt.
        /// </summary>
        IEnumerable<Fehler> AktualisiereBemerkung(ServerParameter serverParameter, int bestellNr, string bemerkung);

        IEnumerable<Fehler> AktualisiereArtEdiPdf(ServerParameter serverParameter, int bestellNr, byte? artEdiPdf);

        Bkop HoleJuengstenOffenenAuftrag(ServerParameter serverParameter, int keyLief);

        IList<Bkop> HoleBkopFuer(ServerParameter parameter, string auftragsnummer);
        
        IList<Bkop> HoleBkopFuerBestellnummer(ServerParameter parameter, int bestellNr);

        /// <summary>
        /// Returns Bkop records rather than a bare number, so callers read the number from them.
        /// </summary>
        IList<Bkop> HoleDieGroessteBestellnummer(ServerParameter parameter);
        
        FehlerObjekt SetzeStatusAufBestellt(ServerParameter serverParameter, List<int> bestellNummern);

        /// <summary>
        /// Takes the same input as SetzeStatusAufBestellt; as the name says, it also sets a print
        /// date.
        /// </summary>
        FehlerObjekt SetzeStatusAufBestelltUndDruckDatum(ServerParameter serverParameter, List<int> bestellNummern);

        FehlerObjekt AktualisiereAuftragsSaison(ServerParameter serverParameter, int keySaison, IList<int> bestellNummern);

        /// <summary>
        /// The nullable keyFiliLieferort, keySaison and keyVert arguments let callers pass no value
        /// for those criteria.
        /// </summary>
        Bkop HoleJuengsteOffeneAuftragMitSaisonUndLieferort(ServerParameter serverParameter, int keyLief, string bkopBeig, int? keyFiliLieferort, int? keySaison, int? keyVert);

        FehlerObjekt AktualisiereLieferant(ServerParameter serverParameter, String auftragsnummer, int keyLief);
    }
}
