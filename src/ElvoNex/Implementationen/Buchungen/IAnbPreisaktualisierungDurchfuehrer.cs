/*
 * Declares an operation that takes observable collections of PreisPosition and Bpag entries and
 * returns a list of PreisPosition.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IAnbPreisaktualisierungDurchfuehrer
    {
        IList<PreisPosition> Aktualisiere(ServerParameter parameter, ObservableCollection<PreisPosition> preispositionen, ObservableCollection<Bpag> dispos);
    }
}
