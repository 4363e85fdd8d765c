/*
 * Declares an Aktionspreis mapper that adds loading the Aktionspreis entries of one keyAgru and
 * keyAaus pair as an observable collection.
 */
using System.Collections.ObjectModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IAktionspreisMapper : IDatenMapper<Aktionspreis>
    {
        ObservableCollection<Aktionspreis> LadeAktionspreise(ServerParameter serverParameter, int keyAgru, byte keyAaus);
    }
}
