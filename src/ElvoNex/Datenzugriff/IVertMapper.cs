/*
 * Data mapper for Vert rows with only the generic mapper members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IVertMapper : IDatenMapper<Vert>
    {
    }
}
