using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;
using IBuchungsparameterDruckjobsEtiketten=ElvoNex.Datenzugriff.IBuchungsparameterDruckjobsEtiketten;
using IBuchungsparameterDruckjobsKarteikarten=ElvoNex.Datenzugriff.IBuchungsparameterDruckjobsKarteikarten;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Interface für den Handler <see cref="DruckjobdatenBasis{T}"/>
    /// </summary>
    public interface IDruckjobdaten
    {
        /// <summary>
        /// Die für die Buchungen benötigen Etikettendruckjob-Parameter
        /// </summary>
        IList<IBuchungsparameterDruckjobsEtiketten> Etikettendaten { get; }

        /// <summary>
        /// Die für die Buchungen benötigen Karteikartendruckjob-Parameter
        /// </summary>
        IList<IBuchungsparameterDruckjobsKarteikarten> Karteikartendaten { get; }

        /// <summary>
        /// Holt die Etikettenparameterdaten mit dem Handler und füttert die Liste dieses Objekts
        /// </summary>
        void ErzeugeDatenFuer(IBuchung buchung);

        // Initialise wird hinzugefügt, da ein IDbZugriff-Objekt übergegeben werden
        // muss und nicht im Konstruktor übergeben wird.
        void InitialisiereDbZugriff(IDbZugriff dbZugriff);
    }
}
