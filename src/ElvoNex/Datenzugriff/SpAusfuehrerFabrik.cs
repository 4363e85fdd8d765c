namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Creates the stored-procedure executors of the bookings that pick their executor only when
    /// they book.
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
    }
}
