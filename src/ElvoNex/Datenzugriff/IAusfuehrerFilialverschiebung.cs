namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerFilialverschiebung : ISpAusfuehrer<IBuchungsparameterFilialverschiebung, BuchungsergebnisFilialverschiebung>
    {
        /// <summary>
        /// The closing work of the procedure side after a booking, whether it succeeded or failed.
        /// </summary>
        void FuehreAbschlussarbeitenAus();
    }
}
