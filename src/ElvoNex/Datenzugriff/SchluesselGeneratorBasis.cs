/*
 * Keeps one counter row per client and table and returns its next value. It increments first,
 * creates the row with 1 when nothing was incremented, and then reads the value back. All three
 * statements use the same two parameters, built afresh for each statement.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Draws new keys from one counter a client and table in dbo.schluessel; each call uses up one
    /// value, the first is 1.
    /// </summary>
    public class SchluesselGeneratorBasis : ISchluesselGeneratorBasis
    {
        private const string _SqlErhoehe = @"
UPDATE dbo.schluessel SET schl_wert = schl_wert + 1
 WHERE schl_mandant = @Mandant AND schl_tabelle = @Tabelle";

        private const string _SqlLegeAn = @"
INSERT INTO dbo.schluessel (schl_mandant, schl_tabelle, schl_wert) VALUES (@Mandant, @Tabelle, 1)";

        private const string _SqlLese = @"
SELECT schl_wert FROM dbo.schluessel WHERE schl_mandant = @Mandant AND schl_tabelle = @Tabelle";

        /// <summary>
        /// Cannot be used until Initialisiere has bound it to a database access.
        /// </summary>
        private readonly IAbfragenAusfuehrer _Abfragen = new AbfragenAusfuehrer();

        public void Initialisiere(IDbZugriff dbZugriff)
        {
            _Abfragen.Initialisiere(dbZugriff);
        }

        public int HoleSchluesselFuer(ServerParameter serverParameter, string tabelle)
        {
            // Zero affected rows means there is no counter yet. For the first key of a table, 1 is
            // inserted and returned; an existing value of 5 becomes 6.
            if (_Abfragen.FuehreStatementAus(serverParameter, _SqlErhoehe, _Parameter(serverParameter, tabelle), CommandType.Text) == 0)
            {
                _Abfragen.FuehreStatementAus(serverParameter, _SqlLegeAn, _Parameter(serverParameter, tabelle), CommandType.Text);
            }
            // The stored value is read after the change because the update gives back no value.
            return Convert.ToInt32(_Abfragen.ErmittleWertAusStatement(serverParameter, _SqlLese, _Parameter(serverParameter, tabelle), CommandType.Text));
        }

        private IDataParameter[] _Parameter(ServerParameter serverParameter, string tabelle)
        {
            return new[]
            {
                _Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                _Abfragen.ErzeugeParameter("@Tabelle", tabelle)
            };
        }
    }
}
