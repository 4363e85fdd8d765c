// SQL Server stand-in: the ADO.NET provider factory that the config files name instead of
// System.Data.SqlClient. Its connections and commands run on MariaDB through MySqlConnector.
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    public sealed class StandInFabrik : DbProviderFactory
    {
        public static readonly StandInFabrik Instance = new StandInFabrik();

        public override DbConnection CreateConnection()
        {
            return new StandInVerbindung();
        }

        public override DbCommand CreateCommand()
        {
            return new StandInBefehl();
        }

        public override DbParameter CreateParameter()
        {
            return new MySqlParameter();
        }
    }
}
