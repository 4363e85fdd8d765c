/*
 * Processes a list of IBuchung with the IDbZugriff given to InitialisiereVerarbeiter, recording
 * errors in the passed FehlerObjekt and results in BuchungsergebnisListe.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.Buchungen
{
    using GlobaleDefinitionen = global::GlobaleDefinitionen;
    public interface IBuchungsverarbeiter
    {
        void InitialisiereVerarbeiter(IDbZugriff dbZugriff);
            
        IList<IBuchungsergebnis> BuchungsergebnisListe { get; set; }

        void Buche(IList<IBuchung> buchungen, GlobaleDefinitionen.FehlerObjekt fehler);

    }
}
