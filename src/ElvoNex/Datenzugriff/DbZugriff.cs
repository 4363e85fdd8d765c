using System.Configuration;
using System.Data.Common;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// An open connection with its transaction. The connection string "ElvoNex" of the config file
    /// names the database and, by its providerName, the ADO.NET provider.
    /// </summary>
    public class DbZugriff : IDbZugriff
    {
        private const string _Verbindungsname = "ElvoNex";

        public DbZugriff(DbConnection verbindung, DbTransaction transaktion)
        {
            Verbindung = verbindung;
            Transaktion = transaktion;
        }

        public DbConnection Verbindung { get; private set; }

        public DbTransaction Transaktion { get; private set; }

        private static readonly object _FabrikSperre = new object();

        private static DbProviderFactory _Fabrik;

        /// <summary>
        /// Found once, under a lock: Mono's provider table fails when two threads read it first.
        /// </summary>
        internal static DbProviderFactory Fabrik
        {
            get
            {
                lock (_FabrikSperre)
                {
                    return _Fabrik ?? (_Fabrik = DbProviderFactories.GetFactory(_Verbindungseinstellung.ProviderName));
                }
            }
        }

        internal static DbConnection OeffneVerbindung()
        {
            DbConnection verbindung = Fabrik.CreateConnection();
            verbindung.ConnectionString = _Verbindungseinstellung.ConnectionString;
            verbindung.Open();
            return verbindung;
        }

        private static ConnectionStringSettings _Verbindungseinstellung
        {
            get
            {
                ConnectionStringSettings einstellung = ConfigurationManager.ConnectionStrings[_Verbindungsname];
                if (einstellung == null)
                {
                    throw new ConfigurationErrorsException("Connection string '" + _Verbindungsname + "' is missing.");
                }
                return einstellung;
            }
        }
    }
}
