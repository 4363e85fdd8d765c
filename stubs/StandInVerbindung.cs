// SQL Server stand-in: a connection to MariaDB (MySqlConnector) whose commands are StandInBefehl.
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    public sealed class StandInVerbindung : DbConnection
    {
        internal readonly MySqlConnection Innere = new MySqlConnection();

        public override string ConnectionString
        {
            get { return Innere.ConnectionString; }
            set { Innere.ConnectionString = value; }
        }

        public override string Database
        {
            get { return Innere.Database; }
        }

        public override string DataSource
        {
            get { return Innere.DataSource; }
        }

        public override string ServerVersion
        {
            get { return Innere.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return Innere.State; }
        }

        public override void ChangeDatabase(string databaseName)
        {
            Innere.ChangeDatabase(databaseName);
        }

        public override void Open()
        {
            Innere.Open();
        }

        public override void Close()
        {
            Innere.Close();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // Returns the inner MariaDB transaction, whose Connection is Innere rather than this
            // object, unlike SqlConnection, whose transactions report the connection that began
            // them.
            return Innere.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new StandInBefehl { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Innere.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
