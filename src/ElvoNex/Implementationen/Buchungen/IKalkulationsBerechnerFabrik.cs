using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Builds the markup engine for the server parameters it was made with.
    /// </summary>
    public interface IKalkulationsBerechnerFabrik
    {
        void InitialisiereKalkulationsBerechnerFabrik(IDbZugriff dbZugriff);
        IKalkulationsBerechner ErzeugeKalkulationsBerechner();
    }
}
