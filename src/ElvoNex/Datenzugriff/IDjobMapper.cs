using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Reads the print-job table (P_DJOB, dbo.djob).
    /// </summary>
    public interface IDjobMapper
    {
        void InitialisiereMapper(IDbZugriff dbZugriff);

        /// <summary>
        /// The highest print-job number of the whole table; 0 when it holds no job.
        /// </summary>
        int ErmittleMaxDjobNr(ServerParameter serverParameter);
    }
}
