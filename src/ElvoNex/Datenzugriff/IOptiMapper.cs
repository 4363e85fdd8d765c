/*
 * Data mapper for Opti rows that can also fetch just the options with the given numbers.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IOptiMapper : IDatenMapper<Opti>
    {
        ObservableCollection<Opti> HoleOptionenFuer(ServerParameter serverParameter, IList<short> optionen);
    }
}
