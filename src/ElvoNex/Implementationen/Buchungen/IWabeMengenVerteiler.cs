/*
 * Distributes the WabeWePosition quantities of an IBuchungVerteilung into Wabe lists, exposed as
 * Direktbuchungen and Transferbuchungen, with IDbZugriff supplied through Initialisiere.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;


namespace ElvoNex.Implementationen.Buchungen
{
    public interface IWabeMengenVerteiler
    {

        void Initialisiere(IDbZugriff dbZugriff);
        
        /// <summary>
        /// Setzt die gefüllten Bestandsbewegungslisten auf NULL zurück
        /// </summary>
         void SetzeWarenbewegungslistenZurueck();
        
            
        /// <summary>
        /// The returned list and the two list properties are instance state that
        /// SetzeWarenbewegungslistenZurueck clears.
        /// </summary>
        IList<Wabe> Verteile(IBuchungVerteilung buchung, IList<WabeWePosition> positionen);
        IList<Wabe> Direktbuchungen { get; set; }
        IList<Wabe> Transferbuchungen { get; set; }


    }
}
