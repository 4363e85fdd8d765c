/*
 * Returns an IBucher for any class-typed booking implementing IBuchung.
 */
using GlobaleDefinitionen;
using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IBucherFabrik
    {
        IBucher ErzeugeFuer<T>(T buchung) where T:class, IBuchung;
    }
}
