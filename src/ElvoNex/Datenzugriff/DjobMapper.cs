using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Reads the print-job table (P_DJOB, dbo.djob): the print-job procedures are given its highest
    /// number, so that the jobs of one run can be told from the older ones.
    /// </summary>
    public class DjobMapper : IDjobMapper
    {
        private const string _SqlMaxDjobNr = "SELECT ISNULL(MAX(djob_nr), 0) FROM dbo.djob";

        private readonly IAbfragenAusfuehrer _Abfragen;

        public DjobMapper()
            : this(new AbfragenAusfuehrer())
        {
        }

        public DjobMapper(IAbfragenAusfuehrer abfragen)
        {
            _Abfragen = abfragen;
        }

        public void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            _Abfragen.Initialisiere(dbZugriff);
        }

        public int ErmittleMaxDjobNr(ServerParameter serverParameter)
        {
            object maxDjobNr = _Abfragen.ErmittleWertAusStatement(serverParameter, _SqlMaxDjobNr, new IDataParameter[0], CommandType.Text);
            return maxDjobNr == null || maxDjobNr == DBNull.Value ? 0 : Convert.ToInt32(maxDjobNr);
        }
    }
}
