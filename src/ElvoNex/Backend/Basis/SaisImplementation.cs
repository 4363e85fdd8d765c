/*
 * Finds the season a new record starts with, the highest sais_key_saison of the client in
 * dbo.sais, through a query runner bound to the given database access.
 */
using System;
using System.Data;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Backend.Basis
{
    /// <summary>
    /// The seasons (dbo.sais): a new order gets the client's latest season, none when the client
    /// has no season.
    /// </summary>
    public class SaisImplementation : ISaisImplementation
    {
        private const string _SqlNeuesteSaison = "SELECT MAX(sais_key_saison) FROM dbo.sais WHERE sais_mandant = @Mandant";

        /// <summary>
        /// Until InitialisiereImplementation binds it, each statement opens and closes a connection
        /// of its own.
        /// </summary>
        private readonly IAbfragenAusfuehrer _Abfragen = new AbfragenAusfuehrer();

        public void InitialisiereImplementation(IDbZugriff dbZugriff)
        {
            _Abfragen.Initialisiere(dbZugriff);
        }

        public Sais ErmittleSaisonBeiNeuanlage(ServerParameter parameter)
        {
            object saison = _Abfragen.ErmittleWertAusStatement(parameter, _SqlNeuesteSaison,
                new[] { _Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant) }, CommandType.Text);
            // MAX over no rows returns one NULL row, so a client without seasons gives DBNull and
            // a null key; Convert.ToInt16 throws above 32767.
            return new Sais { sais_key_saison = saison == null || saison == DBNull.Value ? null : Convert.ToInt16(saison) };
        }
    }
}
