using ElvoNex.Datenzugriff.Buchungen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Creates the stored-procedure executors of the bookings that pick their executor only when
    /// they book. The executors are created without a database access: the caller hands it over
    /// with InitialisiereAusfuehrer.
    /// </summary>
    public class SpAusfuehrerFabrik<TParameter, TErgebnis>
    {
        #region Filialverschiebung

        /// <summary>
        /// The executor that moves goods out of a branch onto the transfer account.
        /// </summary>
        public IAusfuehrerFilialverschiebung ErzeugeSpAusfuehrerFuerFilialverschiebungUeberTransferkonto()
        {
            return new AusfuehrerFilialverschiebungUeberTransferkonto();
        }

        /// <summary>
        /// The executor that moves goods directly from one branch to the other.
        /// </summary>
        public IAusfuehrerFilialverschiebung ErzeugeSpAusfuehrerFuerFilialverschiebungOhneTransferkonto()
        {
            return new AusfuehrerFilialverschiebungOhneTransferkonto();
        }

        #endregion

        #region Verteilung

        /// <summary>
        /// Books the distribution's direct movements, branch to branch.
        /// </summary>
        public IAusfuehrerVerteilung ErzeugeSpAusfuehrerFuerVerteilungOhneTransferkonto()
        {
            return new AusfuehrerVerteilungOhneTransferkonto();
        }

        /// <summary>
        /// Books the distribution's movements over the transfer account.
        /// </summary>
        public IAusfuehrerVerteilung ErzeugeSpAusfuehrerFuerVerteilungMitTransferkonto()
        {
            return new AusfuehrerVerteilungMitTransferkonto();
        }

        #endregion

        #region Executor by result type

        /// <summary>
        /// The executor for TParameter whose result has the type of the prototype; null when there
        /// is none.
        /// </summary>
        public ISpAusfuehrer<TParameter, TErgebnis> ErzeugeFuer<T>(T ergebnisPrototyp)
        {
            if (typeof(TParameter) == typeof(IBuchungsparameterAlteTransfersLoeschen) && ergebnisPrototyp != null
                && ergebnisPrototyp.GetType() == typeof(Buchungsergebnis))
            {
                return new AusfuehrerAlteTransfersLoeschen() as ISpAusfuehrer<TParameter, TErgebnis>;
            }
            return null;
        }

        #endregion
    }
}
