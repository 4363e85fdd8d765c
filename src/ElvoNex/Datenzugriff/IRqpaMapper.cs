/*
 * Data mapper for Rqpa rows with only the generic mapper members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRqpaMapper : IDatenMapper<Rqpa>
    {
    }
}
