/*
 * Data mapper for Rabk rows with only the generic mapper members.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRabkMapper : IDatenMapper<Rabk>
    {
    }
}
