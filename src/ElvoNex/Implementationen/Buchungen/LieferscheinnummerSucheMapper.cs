/*
 * Builds and runs the delivery note number search against the dadk, dadp and lief tables. The SQL
 * text gets its TOP limit through string.Format, and an extra condition on dadk_key_lief is
 * appended only when a key is given. The parameter array is chosen on the same null check so that
 * the two always match. Each result row is turned into a Lieferscheinnummer, with Mandant taken
 * from the server parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.Buchungen
{
    public class LieferscheinnummerSucheMapper : DatenMapper<global::GlobaleDefinitionen.Lieferscheinnummer>, ILieferscheinnummerSucheMapper
    {
        /// <summary>
        /// Holds the additional condition for the dadk_key_lief filter, set together with the main
        /// statement.
        /// </summary>
        private string _SqlWhereKeyLief;

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // {0} receives the row limit. DISTINCT spans the four selected columns, so several
            // dadp rows with the same number, lief_kurz and dadk keys collapse into one. One
            // pattern is matched with LIKE against dadp_lieferscheinnummer, dadp_referenznummer
            // and dadp_paketnummer, each converted to VARCHAR first. NOLOCK reads skip shared
            // locks, so uncommitted rows can appear.
            _SqlSelectAlle = @"
SELECT DISTINCT TOP {0} dadp_lieferscheinnummer, lief_kurz, dadk_key_lief, dadk_key_dadk
  FROM dbo.dadk WITH (NOLOCK)
  JOIN dbo.dadp WITH (NOLOCK)
    ON dadp_mandant = dadk_mandant
   AND dadp_key_dadk = dadk_key_dadk
  JOIN dbo.lief WITH (NOLOCK)
    ON lief_mandant = dadk_mandant
   AND lief_key_lief = dadk_key_lief
 WHERE dadk_mandant = @Mandant
   AND (CONVERT(VARCHAR(50), dadp_lieferscheinnummer) LIKE @Lieferscheinnummer
     OR CONVERT(VARCHAR(50), dadp_referenznummer) LIKE @Lieferscheinnummer
     OR CONVERT(VARCHAR(35), dadp_paketnummer) LIKE @Lieferscheinnummer)";

            // This is appended after the closing parenthesis of the OR group, so it is joined with
            // AND to the whole search condition.
            _SqlWhereKeyLief = @"
   AND dadk_key_lief = @KeyLief";
        }

        public IList<global::GlobaleDefinitionen.Lieferscheinnummer> ErmittleLieferscheinnummern(global::GlobaleDefinitionen.ServerParameter serverParameter, string lieferscheinnummer, int? keyLief, int anzahl)
        {
            // Runs before the parameters are built, because they read _ServerParameter.Mandant.
            _PruefeServerParameter(serverParameter);
            IDataParameter[] parameter = _ErstelleDataParameter(lieferscheinnummer, keyLief);
            string selectStatement = _ErstelleSelectStatement(keyLief, anzahl);

            return _FuehreSqlStatementAus(serverParameter, parameter, selectStatement);
        }

        private IDataParameter[] _ErstelleDataParameter(string lieferscheinnummer, int? keyLief)
        {
            // Both this method and _ErstelleSelectStatement decide on keyLief == null, so @KeyLief
            // is present exactly when the extra condition is appended.
            return keyLief == null ? _ErstelleDataParameterOhneLieferant(lieferscheinnummer) : _ErstelleDataParameterMitLieferant(lieferscheinnummer, keyLief.Value);
        }

        private IDataParameter[] _ErstelleDataParameterOhneLieferant(string lieferscheinnummer)
        {
            return new IDataParameter[]
                {
                    Abfragen.ErzeugeParameter("@Mandant", _ServerParameter.Mandant),
                    Abfragen.ErzeugeParameter("@Lieferscheinnummer", lieferscheinnummer.ErsetzeSuchplatzhalter()),
                };
        }

        private IDataParameter[] _ErstelleDataParameterMitLieferant(string lieferscheinnummer, int keyLief)
        {
            return new IDataParameter[]
                {
                    Abfragen.ErzeugeParameter("@Mandant", _ServerParameter.Mandant),
                    Abfragen.ErzeugeParameter("@Lieferscheinnummer", lieferscheinnummer.ErsetzeSuchplatzhalter()),
                    Abfragen.ErzeugeParameter("@KeyLief", keyLief),
                };
        }

        /// <summary>
        /// Only _SqlSelectAlle goes through string.Format, and the supplier condition is
        /// concatenated afterwards unformatted.
        /// </summary>
        private string _ErstelleSelectStatement(int? keyLief, int anzahl)
        {
            if (keyLief == null)
            {
                // anzahl is written straight into TOP. For example, 50 yields SELECT DISTINCT TOP
                // 50.
                return string.Format(_SqlSelectAlle, anzahl);
            }
            return string.Format(_SqlSelectAlle, anzahl) + _SqlWhereKeyLief;
        }

        /// <summary>
        /// Maps one result row. Mandant comes from the server parameter rather than from a column.
        /// </summary>
        public override global::GlobaleDefinitionen.Lieferscheinnummer ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            global::GlobaleDefinitionen.Lieferscheinnummer lieferscheinnummer = null;
            try
            {
                lieferscheinnummer = new global::GlobaleDefinitionen.Lieferscheinnummer
                    {
                        Mandant = _ServerParameter.Mandant,
                        Nummer = _ErmittleWert<string>(datensatz, "dadp_lieferscheinnummer"),
                        Lieferantenbezeichnung = _ErmittleWert<string>(datensatz, "lief_kurz"),
                        KeyLief = _ErmittleWert<int>(datensatz, "dadk_key_lief"),
                        KeyDadk = _ErmittleWert<int>(datensatz, "dadk_key_dadk")
                    };
            }
            catch (Exception ex)
            {
                // A row that fails to convert is recorded in AktuelleFehlermeldungen and yields
                // null instead of throwing.
                AktuelleFehlermeldungen.Add(ex.Message, null);
            }
            return lieferscheinnummer;
        }

        /// <summary>
        /// Key checking does nothing here, and the delete and save parameter lists below are empty.
        /// The search in this class only reads.
        /// </summary>
        protected override void _PruefeSchluesselFelder(global::GlobaleDefinitionen.Lieferscheinnummer element)
        {
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(global::GlobaleDefinitionen.Lieferscheinnummer element)
        {
            return new IDataParameter[] { };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(global::GlobaleDefinitionen.Lieferscheinnummer element)
        {
            return new IDataParameter[] { };
        }
    }
}
