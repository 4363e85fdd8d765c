/*
 * Declares how SQL is run: it creates parameters, runs statements for a row count or a single
 * value, reads one column of a record and opens readers, each for a given ServerParameter.
 */
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Runs SQL statements, in the bound database access or, unbound, on a connection of its own.
    /// </summary>
    public interface IAbfragenAusfuehrer
    {
        /// <summary>
        /// Binds the executor to a database access; per its summary, calls made before this use a
        /// connection of their own.
        /// </summary>
        void Initialisiere(IDbZugriff dbZugriff);

        IDataParameter ErzeugeParameter(string name, object wert);

        IDataParameter[] ErzeugeParameterAus(IDictionary<string, object> parameterliste);

        /// <summary>
        /// Returns an int; the overload without a CommandType leaves that choice to the
        /// implementation.
        /// </summary>
        int FuehreStatementAus(ServerParameter serverParameter, string sql, IDataParameter[] parameter, CommandType typ);

        int FuehreStatementAus(ServerParameter serverParameter, string sql, IDataParameter[] parameter);

        object ErmittleWertAusStatement(ServerParameter serverParameter, string sql, IDataParameter[] parameter, CommandType typ);

        TV ErmittleWert<TV>(IDataRecord datensatz, string spalte);

        /// <summary>
        /// Returns an open reader that the caller should dispose.
        /// </summary>
        IDataReader ErstelleReader(ServerParameter serverParameter, string sql, IDataParameter[] parameter, CommandType typ);
    }
}
