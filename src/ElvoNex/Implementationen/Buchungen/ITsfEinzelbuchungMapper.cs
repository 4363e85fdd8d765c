using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// The mapper of the single transfer; it has no table of its own.
    /// </summary>
    public interface ITsfEinzelbuchungMapper : IDatenMapper<TsfArtikel>
    {
    }
}
