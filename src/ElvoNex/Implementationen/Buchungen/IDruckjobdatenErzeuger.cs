using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;
using IBuchungsparameterDruckjobsEtiketten=ElvoNex.Datenzugriff.IBuchungsparameterDruckjobsEtiketten;
using IBuchungsparameterDruckjobsKarteikarten=ElvoNex.Datenzugriff.IBuchungsparameterDruckjobsKarteikarten;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Stellt die erzeugten Datenobjekte der Druckjobdaten zur Verfügung
    /// </summary>
    public interface IDruckjobdatenErzeuger
    {
        /// <summary>
        /// Has to be called before ErzeugeDatenFuer, since the database access is not passed in the
        /// constructor.
        /// </summary>
        void InitialisiereDbZugriff(IDbZugriff dbZugriff);
            
        /// <summary>
        /// Ermittelte Etikettendaten
        /// </summary>
        IList<IBuchungsparameterDruckjobsEtiketten> Etikettendaten { get; set; }

        /// <summary>
        /// Ermittelte Karteikartendaten
        /// </summary>
        IList<IBuchungsparameterDruckjobsKarteikarten> Karteikartendaten { get; set; }

        /// <summary>
        /// Läuft durch alle Buchungen und fügt die passenden Daten der DruckjobDaten den jeweiligen Listen hinzu.
        /// </summary>
        void ErzeugeDatenFuer(IList<IBuchung> buchungen);
    }
}
