/*
 * Mapper contract for the sales capture. It reads rows for a filter and branch, reads the rows of
 * an article kept without stock, and checks a single sale or return.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IVerkaufsErfassungMapper : IDatenMapper<VerkaufsErfassung>
    {
        ObservableCollection<VerkaufsErfassung> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, int keyFili);

        ObservableCollection<VerkaufsErfassung> HoleAlleFuerArtikelOhneBestandFilter(ServerParameter serverParameter, int keyAgru, byte keyAaus, int keyFili);

        FehlerObjekt PruefeBuchung(ServerParameter serverParameter, IUmsatzBuchung umsatz);
    }
}
