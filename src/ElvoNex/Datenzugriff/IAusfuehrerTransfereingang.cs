namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerTransfereingang : ISpAusfuehrer<IBuchungsparameterTransfereingang, BuchungsergebnisTranfereingang>
    {
        /// <summary>
        /// The closing work of the procedure side after a booking, whether it succeeded or failed.
        /// </summary>
        void FuehreAbschlussarbeitenAus();
    }
}
