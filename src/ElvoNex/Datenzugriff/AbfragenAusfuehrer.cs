using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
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

        public int FuehreStatementAus(ServerParameter serverParameter, string sql, IDataParameter[] parameter)
        {
            return FuehreStatementAus(serverParameter, sql, parameter, CommandType.Text);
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

        /// <summary>
        /// The first column of the first row; null when there is no row.
        /// </summary>
        public object ErmittleWertAusStatement(ServerParameter serverParameter, string sql, IDataParameter[] parameter, CommandType typ)
        {
            using (DbCommand befehl = _ErstelleBefehl(sql, parameter, typ))
            {
                try
                {
                    return befehl.ExecuteScalar();
                }
                finally
                {
                    _SchliesseEigeneVerbindung(befehl);
                }
            }
        }

        /// <summary>
        /// Reads a column by name, whatever its case. NULL and a column that the record does not
        /// hold give the type's default; other values are converted to the type, and a value
        /// outside its range fails.
        /// </summary>
        public TV ErmittleWert<TV>(IDataRecord datensatz, string spalte)
        {
            for (int i = 0; i < datensatz.FieldCount; i++)
            {
                if (!string.Equals(datensatz.GetName(i), spalte, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                object wert = datensatz.GetValue(i);
                if (wert == null || wert == DBNull.Value)
                {
                    return default(TV);
                }
                if (wert is TV)
                {
                    return (TV)wert;
                }
                Type zielTyp = Nullable.GetUnderlyingType(typeof(TV)) ?? typeof(TV);
                return (TV)Convert.ChangeType(wert, zielTyp, CultureInfo.InvariantCulture);
            }
            return default(TV);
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
