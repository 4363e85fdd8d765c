namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerTransfereingangStorno : ISpAusfuehrer<IBuchungsparameterTransfereingangStorno, BuchungsergebnisTranfereingangStorno>
    {
        /// <summary>
        /// The closing work of the procedure side after a booking, whether it succeeded or failed.
        /// </summary>
        void FuehreAbschlussarbeitenAus();
    }
}
