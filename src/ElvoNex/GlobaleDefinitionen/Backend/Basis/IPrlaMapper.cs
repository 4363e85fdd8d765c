/*
 * Mapper contract for Prla records; adds nothing to IDatenMapper<Prla>.
 */
using ElvoNex.Datenzugriff;
using global::GlobaleDefinitionen;

namespace ElvoNex.GlobaleDefinitionen.Backend.Basis
{
    public interface IPrlaMapper : IDatenMapper<Prla>
    {
    }
}
