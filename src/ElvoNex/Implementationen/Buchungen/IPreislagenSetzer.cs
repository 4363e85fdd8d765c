/*
 * Sets Preislagen into a collection of PreisPosition, returning nothing, with the IDbZugriff
 * supplied through InitialisierePreislagenSetzer.
 */
using System.Collections.ObjectModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IPreislagenSetzer
    {
        void InitialisierePreislagenSetzer(IDbZugriff dbZugriff);

        void SetzePreislagenIn(ServerParameter serverParameter, ObservableCollection<PreisPosition> preisPositionen);
  }
}
