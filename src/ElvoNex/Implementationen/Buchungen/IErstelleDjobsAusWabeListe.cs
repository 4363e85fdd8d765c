/*
 * Creates label print jobs from a list of Wabe entries, using the IDbZugriff given to
 * Initialisiere.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IErstelleDjobsAusWabeListe
    {
        void Initialisiere(IDbZugriff dbZugriff);

        FehlerObjekt ErstelleEtikettenJobs(ServerParameter serverParameter, IList<Wabe> liste);
    }
}
