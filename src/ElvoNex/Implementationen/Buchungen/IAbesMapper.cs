/*
 * Declares a mapper for Abes that adds a read by keyLief, a lookup of Filialen keys from filter
 * criteria, sums per keyAgru and keyAaus, and stock sums per keyAgru.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IAbesMapper : IDatenMapper<Abes>
    {
        IList<Abes> HoleAlleNosDaten(ServerParameter parameter, int keyLief);

        IList<int> ErmittleFilialen(ServerParameter parameter, List<Filterkriterium> filter);

        IList<Abes> HoleSummen(ServerParameter parameter, int keyAgru, byte keyAaus);

        Abes ErmittleBestandssummenFuer(ServerParameter parameter, int keyAgru);
    }
}
