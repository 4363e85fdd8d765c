using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Runs statements through the provider that the config file names. Bound to a database
    /// access, it uses that connection and transaction; unbound, each statement opens a connection
    /// of its own and closes it when done (a reader when it is closed).
    /// </summary>
    public class AbfragenAusfuehrer : IAbfragenAusfuehrer
    {
        private IDbZugriff _DbZugriff;

        public void Initialisiere(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
        }

        /// <summary>
        /// A null value is sent as DBNull.
        /// </summary>
        public IDataParameter ErzeugeParameter(string name, object wert)
        {
            DbParameter parameter = DbZugriff.Fabrik.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = wert ?? DBNull.Value;
            return parameter;
        }

        public IDataParameter[] ErzeugeParameterAus(IDictionary<string, object> parameterliste)
        {
            return parameterliste.Select(p => ErzeugeParameter(p.Key, p.Value)).ToArray();
        }

        public int FuehreStatementAus(ServerParameter serverParameter, string sql, IDataParameter[] parameter, CommandType typ)
        {
            using (DbCommand befehl = _ErstelleBefehl(sql, parameter, typ))
            {
                try
                {
                    return befehl.ExecuteNonQuery();
                }
                finally
                {
                    _SchliesseEigeneVerbindung(befehl);
                }
            }
        }

        public IDataReader ErstelleReader(ServerParameter serverParameter, string sql, IDataParameter[] parameter, CommandType typ)
        {
            DbCommand befehl = _ErstelleBefehl(sql, parameter, typ);
            try
            {
                return befehl.ExecuteReader(_DbZugriff == null ? CommandBehavior.CloseConnection : CommandBehavior.Default);
            }
            catch
            {
                _SchliesseEigeneVerbindung(befehl);
                throw;
            }
        }

        private DbCommand _ErstelleBefehl(string sql, IDataParameter[] parameter, CommandType typ)
        {
            DbCommand befehl;
            if (_DbZugriff != null)
            {
                befehl = _DbZugriff.Verbindung.CreateCommand();
                befehl.Transaction = _DbZugriff.Transaktion;
            }
            else
            {
                befehl = DbZugriff.OeffneVerbindung().CreateCommand();
            }
            befehl.CommandText = sql;
            befehl.CommandType = typ;
            befehl.Parameters.AddRange(parameter);
            return befehl;
        }

        private void _SchliesseEigeneVerbindung(DbCommand befehl)
        {
            if (_DbZugriff == null)
            {
                befehl.Connection.Dispose();
            }
        }
    }
}
