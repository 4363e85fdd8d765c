/*
 * Data mapper for Rqts rows with only the generic mapper members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRqtsMapper : IDatenMapper<Rqts>
    {
    }
}
