/*
 * Selects an IKalkulationsBerechner for a ServerParameter; the initialising method takes both a
 * ServerParameter and an IDbZugriff.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public interface IKalkulationsBerechnerErmittler
    {
        IKalkulationsBerechner ErmittleKalkulationsBerechnerMit(ServerParameter serverParameter);
        void InitialisiereKalkulationsBerechnerErmittler(ServerParameter serverParameter, IDbZugriff dbZugriff);
    }
}
