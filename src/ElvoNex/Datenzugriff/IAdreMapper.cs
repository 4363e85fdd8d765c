/*
 * Mapper for Adre objects with only the members of IDatenMapper.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAdreMapper : IDatenMapper<Adre>
    {
    }
}
