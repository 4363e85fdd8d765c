using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Writes the positions of a return-stock transfer into a table of their own, which the
    /// procedure reads by name.
    /// </summary>
    public interface ITabellenErstellerLagerRetourenFilialverschiebung
    {
        /// <summary>
        /// The bracketed name of the table of the last call.
        /// </summary>
        string Tabellenname { get; }

        void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff,
            IBuchungsparameterLagerRetourenFilialverschiebung parameter);
    }
}
