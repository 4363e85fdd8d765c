/*
 * Data mapper for Rqwe rows with only the generic mapper members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRqweMapper : IDatenMapper<Rqwe>
    {
    }
}
