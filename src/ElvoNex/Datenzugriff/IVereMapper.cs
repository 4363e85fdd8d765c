/*
 * Data mapper for Vere rows with only the generic mapper members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IVereMapper : IDatenMapper<Vere>
    {
    }
}
