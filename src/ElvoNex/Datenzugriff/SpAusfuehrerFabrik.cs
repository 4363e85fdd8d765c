using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Creates the stored-procedure executors of one pair of parameter and result types. The
    /// executors are created without a database access: the caller hands it over with
    /// InitialisiereAusfuehrer.
    /// </summary>
    public class SpAusfuehrerFabrik<TParameter, TErgebnis>
    {
        #region Felder
        /// <summary>
        /// The executors that ErzeugeFuer knows, by parameter type and result type. A pair served
        /// by more than one procedure (the distribution) has named methods instead.
        /// </summary>
        private readonly IDictionary<Tuple<Type, Type>, Func<object>> _Ausfuehrer = new Dictionary<Tuple<Type, Type>, Func<object>>();
        #endregion

        #region Konstruktor
        /// <summary>
        /// An executor that ErzeugeFuer is to find is registered here with _Registriere.
        /// </summary>
        public SpAusfuehrerFabrik()
        {
        }
        #endregion

        #region Oeffentliche Methoden
        /// <summary>
        /// The executor for TParameter and the type of the given result; null when the factory
        /// knows none for them.
        /// </summary>
        public ISpAusfuehrer<TParameter, TErgebnis> ErzeugeFuer<T>(T ergebnisPrototyp)
        {
            Type ergebnisTyp = ergebnisPrototyp == null ? typeof(T) : ergebnisPrototyp.GetType();
            Func<object> erzeuge;
            if (!_Ausfuehrer.TryGetValue(Tuple.Create(typeof(TParameter), ergebnisTyp), out erzeuge))
            {
                return null;
            }
            return erzeuge() as ISpAusfuehrer<TParameter, TErgebnis>;
        }
        #endregion

        #region Private Methoden
        private void _Registriere<TAusfuehrerParameter, TAusfuehrerErgebnis>(Func<ISpAusfuehrer<TAusfuehrerParameter, TAusfuehrerErgebnis>> erzeuge)
        {
            _Ausfuehrer[Tuple.Create(typeof(TAusfuehrerParameter), typeof(TAusfuehrerErgebnis))] = erzeuge;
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
    }
}
