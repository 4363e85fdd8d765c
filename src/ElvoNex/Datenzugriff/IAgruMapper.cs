/*
 * Mapper for Agru objects that also looks up one article by key.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAgruMapper : IDatenMapper<Agru>
    {
        Agru HoleArtikelFuer(ServerParameter serverParameter, int keyAgru);
    }
}
