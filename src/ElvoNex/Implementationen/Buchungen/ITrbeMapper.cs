/*
 * Mapper contract for Trbe records, adding a read of the transfer stock of one article.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface ITrbeMapper : IDatenMapper<Trbe>
    {
        IList<Trbe> HoleTransferbestandFuer(ServerParameter serverParameter, TsfArtikel artikel);
    }
}
