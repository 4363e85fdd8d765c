/*
 * Data mapper for Lief rows with only the generic mapper members.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ILiefMapper : IDatenMapper<Lief>
    {
    }
}
