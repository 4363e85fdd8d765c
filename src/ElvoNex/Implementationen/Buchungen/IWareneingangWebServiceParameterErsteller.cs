using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Interface für <see cref="WareneingangWebServiceParameterErsteller"/>
    /// </summary>
    public interface IWareneingangWebServiceParameterErsteller
    {
        /// <returns>
        /// <see cref="BuchungWareneingang"/>
        /// </returns>
        IBuchungWareneingang Erstelle(WareneingangParameter wareneingangParameter);
    }
}
