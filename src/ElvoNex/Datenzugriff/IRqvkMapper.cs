/*
 * Data mapper for Rqvk rows with only the generic mapper members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRqvkMapper : IDatenMapper<Rqvk>
    {
    }
}
