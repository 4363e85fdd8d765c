namespace ElvoNex.Implementationen.Buchungen
{
    using ElvoNex.Datenzugriff;

    using global::GlobaleDefinitionen;

    using global::Implementationen;

    /// <summary>
    /// Realisiert <see cref="IKalkulationsBerechnerErmittler"/>.
    /// </summary>
    public class KalkulationsBerechnerErmittler : IKalkulationsBerechnerErmittler
    {
        #region Felder

        /// <summary>
        /// Die aktuellen <see cref="ServerParameter"/>.
        /// </summary>
        private ServerParameter _ServerParameter;

        /// <summary>
        /// Der <see cref="IOptiService"/>.
        /// </summary>
        private readonly IOptiService _OptiService;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Ruft den <see cref="IKalkulationsBerechnerFabrik"/> ab.
        /// </summary>
        /// <value>
        /// Der <see cref="IKalkulationsBerechnerFabrik"/>.
        /// </value>
        public IKalkulationsBerechnerFabrik KalkulationsBerechnerFabrik
        {
            // When the field is null, the first access builds the factory from the current
            // _ServerParameter and keeps it, so InitialisiereKalkulationsBerechnerErmittler and
            // ErmittleKalkulationsBerechnerMit work on the same instance.
            get { return _KalkulationsBerechnerFabrik ?? (_KalkulationsBerechnerFabrik = _ErzeugeKalkulationsBerechnerFabrik()); }
        }

        #region Lazy properties

        /// <summary>
        /// Der Kalkulationsberechner Faktory.
        /// </summary>
        private IKalkulationsBerechnerFabrik _KalkulationsBerechnerFabrik;

        #endregion

        #region Properties für Faktory


        /// <summary>
        /// Die Fabrik zum erzeugen neuer Objekte vom Typ <see cref="IKalkulationsBerechnerFabrik"/>.
        /// </summary>
        protected System.Func<IKalkulationsBerechnerFabrik> _FuncKalkulationsBerechnerFabrik;


        #endregion

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="KalkulationsBerechnerErmittler"/> Klasse.
        /// </summary>
        public KalkulationsBerechnerErmittler()
            : this(new OptiImplementation())
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="KalkulationsBerechnerErmittler"/> Klasse.
        /// </summary>
        /// <param name="optiService">Der <see cref="IOptiService"/>.</param>
        public KalkulationsBerechnerErmittler(IOptiService optiService)
        {
            _OptiService = optiService;

            // The lambda reads _ServerParameter when it is invoked, not when the constructor runs,
            // so it picks up whatever parameters were set last.
            _FuncKalkulationsBerechnerFabrik = () => new KalkulationsBerechnerFabrik(
                _ServerParameter,
                _OptiService);
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="KalkulationsBerechnerErmittler"/> Klasse.
        /// </summary>
        /// <param name="optiService">Der <see cref="IOptiService"/>.</param>
        /// <param name="fabrik">Die zur Erstellung benutzte Fabrik.</param>
        public KalkulationsBerechnerErmittler(
            IOptiService optiService,
            IKalkulationsBerechnerFabrik fabrik)
        {
            _OptiService = optiService;
            // A factory injected here is always returned by KalkulationsBerechnerFabrik. Later
            // server parameters are not passed to it.
            _KalkulationsBerechnerFabrik = fabrik;
        }

        #endregion

        #region Methoden

        #region IKalkulationsBerechnerErmittler

        /// <summary>
        /// Ermittelt einen Kalkulationsberechner und initialisiert ihn.
        /// </summary>
        /// <param name="serverParameter">Die <see cref="ServerParameter"/>.</param>
        /// <returns>Der Kalkulationsberechner.</returns>
        public IKalkulationsBerechner ErmittleKalkulationsBerechnerMit(ServerParameter serverParameter)
        {
            // Parameters must be set before the getter runs, because
            // _ErzeugeKalkulationsBerechnerFabrik throws while _ServerParameter is null.
            _PruefeUndSetzeParameter(serverParameter);

            return _ErmittleKalkulationsBerechner();
        }

        /// <summary>
        /// Initialisiert den KalkulationsBerechnerErmittler.
        /// </summary>
        /// <param name="serverParameter">Die Server-Parameter.</param>
        /// <param name="dbZugriff">Die SQL Connection zur Datenbank.</param>
        public void InitialisiereKalkulationsBerechnerErmittler(ServerParameter serverParameter, IDbZugriff dbZugriff)
        {
            // A null serverParameter throws an ArgumentNullException here, before the Opti service
            // or the factory is touched.
            _PruefeUndSetzeParameter(serverParameter);

            _OptiService.InitialisiereImplementation(dbZugriff);
            // With no injected factory, the instance initialized here is built now and kept.
            KalkulationsBerechnerFabrik.InitialisiereKalkulationsBerechnerFabrik(dbZugriff);
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Erzeugt den KalkulationsBerechner.
        /// </summary>
        /// <returns>Der KalkulationsBerechner.</returns>
        private IKalkulationsBerechner _ErmittleKalkulationsBerechner()
        {
            return KalkulationsBerechnerFabrik.ErzeugeKalkulationsBerechner();
        }

        /// <summary>
        /// Prüft und setzt die '<see cref="ServerParameter"/>'.
        /// </summary>
        /// <param name="serverParameter">Die zu prüfende <see cref="ServerParameter"/>.</param>
        /// <exception cref="System.ArgumentNullException">Wenn serverParameter null ist, wird ein Fehler geworfen.</exception>
        private void _PruefeUndSetzeParameter(ServerParameter serverParameter)
        {
            if (serverParameter == null)
            {
                throw new System.ArgumentNullException("serverParameter");
            }

            _ServerParameter = serverParameter;
        }

        /// <summary>
        /// Erzeugt den KalkulationsberechnerFabrik-Prototypen.
        /// </summary>
        /// <returns>Die neue KalkulationsberechnerFabrik.</returns>
        /// <exception cref="System.Exception">
        /// Wenn ServerParameter oder OptiService null sind, dann wird die Exception geworfen.
        /// </exception>
        private IKalkulationsBerechnerFabrik _ErzeugeKalkulationsBerechnerFabrik()
        {
            // The factory needs both the server parameters and the Opti service. If either is
            // missing it throws a general Exception rather than building a partly set up factory.
            if (_ServerParameter == null || _OptiService == null)
            {
                throw new System.Exception("KalkulationsBerechnerFabrik kann nicht erstellt werden!");
            }

            return new KalkulationsBerechnerFabrik(
                _ServerParameter,
                _OptiService);
        }
        #endregion

        #endregion
    }
}
