/*
 * Data mapper for Rqbk rows with only the generic mapper members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRqbkMapper : IDatenMapper<Rqbk>
    {
    }
}
