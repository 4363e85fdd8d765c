using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Interface für <see cref="DruckjobErzeuger"/>
    /// </summary>
    public interface IDruckjobErzeuger
    {
        /// <summary>
        /// Erzeugt für die mitgegebenen Buchungen die Druck-Jobs im Backend anhand der Etiketten-Layouts im Backend
        /// </summary>
        /// <returns>
        /// Fehlerobjekt wenn Buchung oder Filiale in Buchung null ist, oder eine true/false Laufzeitausnahme geworfen wird
        /// false wenn für eine Filiale kein Etikettenlayout ermittelt werden kann (hier ist die Art egal da, es soll auf normal gedruckt werden => falls OCL-Karte, müßte eine eigene HF zum erzeugen des OCL-Jobs eingebaut werden)
        /// true wenn Etikett oder Karteikarte (WEaZISoCard = ZI oder Null) erzeugt wurden
        /// </returns>
        FehlerObjekt Erzeuge(IList<IBuchung> buchungen, int druckTyp = 1, string etikettenTyp = null);
        /// <summary>
        /// Creates label jobs for the stock of the given bookings with the default stock kind,
        /// print type and label type.
        /// </summary>
        FehlerObjekt ErzeugeEtikettenDruckJobsFuerBestand(IList<IBuchung> buchungen);
        /// <summary>
        /// Lets the caller choose the stock kind, print type and label type.
        /// </summary>
        FehlerObjekt ErzeugeEtikettenDruckJobsFuerBestand(IList<IBuchung> buchungen, int bestandsArt, int druckTyp, string etikettenTyp);
        /// <summary>
        /// Switch read by the implementation when it creates jobs.
        /// </summary>
        bool NeueDruckJobsErstellen { get; set; }

        // Initialise wird hinzugefügt, da ein IDbZugriff-Objekt übergegeben werden
        // muss und nicht im Konstruktor übergeben wird.
        void Initialisiere(IDbZugriff dbZugriff);
    }
}
