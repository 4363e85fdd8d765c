/*
 * Mapper contract for Diku records; adds nothing to IDatenMapper<Diku>.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IDikuMapper : IDatenMapper<Diku>
    {
    }
}
