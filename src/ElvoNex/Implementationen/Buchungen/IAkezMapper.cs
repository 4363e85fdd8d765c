/*
 * Declares an Akez mapper that adds a lookup of an existing assignment from filter criteria and a
 * condition count.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IAkezMapper : IDatenMapper<Akez>
    {
        int HoleExistierendeZuordnung(ServerParameter parameter, IList<Filterkriterium> filter, int anzahlKonditionen);
    }
}
