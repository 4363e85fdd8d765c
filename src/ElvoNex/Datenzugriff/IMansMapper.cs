/*
 * Data mapper for Mans rows with only the generic mapper members.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IMansMapper : IDatenMapper<Mans>
    {
    }
}
