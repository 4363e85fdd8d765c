using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Realisiert <see cref="IKalkulationsBerechnerFabrik"/>: one markup engine, the factor of
    /// selling over purchase price.
    /// </summary>
    public class KalkulationsBerechnerFabrik : IKalkulationsBerechnerFabrik
    {
        private readonly ServerParameter _ServerParameter;
        private readonly IOptiService _OptiService;

        public KalkulationsBerechnerFabrik(ServerParameter serverParameter, IOptiService optiService)
        {
            _ServerParameter = serverParameter;
            _OptiService = optiService;
        }

        /// <summary>
        /// Binds the option service to the given database access.
        /// </summary>
        public void InitialisiereKalkulationsBerechnerFabrik(IDbZugriff dbZugriff)
        {
            _OptiService.InitialisiereImplementation(dbZugriff);
        }

        public IKalkulationsBerechner ErzeugeKalkulationsBerechner()
        {
            return new KalkulationsBerechner();
        }
    }
}
