/*
 * Declares a mapper for OffeneArtikelAuftragsPosition with two list queries keyed by keyAgru and
 * keyAaus; the second query also takes a bestNr.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IOffeneArtikelAuftragsPositionErmittler : IDatenMapper<OffeneArtikelAuftragsPosition>
    {
        IList<OffeneArtikelAuftragsPosition> HoleOffeneDispos(ServerParameter serverParameter, int keyAgru, byte keyAaus);

        IList<OffeneArtikelAuftragsPosition> HoleOffeneDisposFuerWareneingang(ServerParameter serverParameter, int keyAgru, byte keyAaus, int bestNr);
    }
}
