/*
 * Data mapper for Rqte rows with only the generic mapper members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRqteMapper : IDatenMapper<Rqte>
    {
    }
}
