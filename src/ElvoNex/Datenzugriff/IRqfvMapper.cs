/*
 * Data mapper for Rqfv rows with only the generic mapper members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRqfvMapper : IDatenMapper<Rqfv>
    {
    }
}
