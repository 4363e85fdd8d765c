/*
 * Reads and writes the rows of table akez for one client, and finds which existing assignment key
 * holds exactly a given set of conditions. The SQL texts, parameter lists, key check and row
 * conversion here are overrides used by the DatenMapper base class for loading and saving.
 * HoleExistierendeZuordnung fills the condition count into its SQL template and passes the
 * template and the filter to _HoleAlleFuerFilter. It then returns the highest matching key, or 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class AkezMapper : DatenMapper<Akez>, IAkezMapper
    {
        /// <summary>
        /// Template with the placeholders &lt;&lt;PlatzhalterWhere&gt;&gt; and
        /// &lt;&lt;AnzahlKonditionen&gt;&gt;. Only the second is replaced in this class.
        /// </summary>
        private string _SqlHoleExistierendeZuordnung;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list returns only the client column.
            _SqlSelectKurzliste = @"SELECT akez_mandant FROM dbo.akez WHERE akez_mandant = @Mandant";
            // The WHERE filter keeps only rows that match one of the conditions. HAVING checks
            // that all N of them match, and the subquery checks that the client's group has exactly
            // N rows in total. Example: with 2 conditions, a group of 3 rows where 2 match is rejected.
            _SqlHoleExistierendeZuordnung = "\r\nSELECT akez_key_akez, COUNT(*) AS anzahl\r\n  FROM dbo.akez \r\n WHERE akez_mandant = @Mandant\r\n  <<PlatzhalterWhere>>\r\n   AND (SELECT COUNT(*) FROM dbo.akez a WHERE a.akez_mandant = akez.akez_mandant AND a.akez_key_akez = akez.akez_key_akez) = <<AnzahlKonditionen>>\r\nGROUP by akez_key_akez HAVING COUNT(*) = <<AnzahlKonditionen>>\r\nORDER BY akez_key_akez DESC";
        }

        public int HoleExistierendeZuordnung(ServerParameter parameter, IList<Filterkriterium> filter, int anzahlKonditionen)
        {
            // The count comes from an int and is written in invariant culture, so only digits
            // enter the SQL text, once for the subquery and once for HAVING.
            var sql = _SqlHoleExistierendeZuordnung.Replace("<<AnzahlKonditionen>>", anzahlKonditionen.ToString(CultureInfo.InvariantCulture));
            var passendeZuordnungen = _HoleAlleFuerFilter(parameter, filter, sql);
            if (_KeinePassendeZuordnungGefunden(passendeZuordnungen))
            {
                return 0;
            }
            // The SQL already sorts descending, and sorting again here picks the highest key. For
            // example, if groups 7 and 12 both match, the result is 12.
            return passendeZuordnungen.OrderByDescending(x => x.akez_key_akez).First().akez_key_akez;
        }

        private bool _KeinePassendeZuordnungGefunden(IEnumerable<Akez> zuordnungen)
        {
            return zuordnungen == null || !zuordnungen.Any();
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Rows of one assignment share akez_key_akez, so the select-one, delete and update
            // statements below address every row of that group at once.
            _SqlSelectAlle = @"SELECT * FROM dbo.akez WHERE akez_mandant = @Mandant";
            _SqlSelectEinen = @"SELECT * FROM akez WHERE akez_mandant = @AkezMandant   AND akez_key_akez = @AkezKeyAkez";
            _SqlDelete = @"DELETE FROM akez WHERE akez_mandant = @AkezMandant   AND akez_key_akez = @AkezKeyAkez";
            _SqlUpdate = @" UPDATE akez    SET akez_key_akek = @AkezKeyAkek,        akez_version = @AkezVersion WHERE akez_mandant = @AkezMandant   AND akez_key_akez = @AkezKeyAkez";
            _SqlInsert = @"INSERT akez (akez_mandant, akez_key_akez, akez_key_akek, akez_version) VALUES (@AkezMandant, @AkezKeyAkez, @AkezKeyAkek, @AkezVersion)";
            _SqlDeleteFuerFilter = @"DELETE FROM akez WHERE akez_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Akez element)
        {
            // Only the client is checked. A client of 0 or less throws an ArgumentException
            // without a message.
            if (element.akez_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        public override Akez ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Rows read from the database are marked Original, unlike the Neu rows built in
            // AkezImplementation. The client column is read as a byte.
            return new Akez
            {
                akez_mandant = _ErmittleWert<byte>(datensatz, "akez_mandant"),
                akez_key_akez = _ErmittleWert<int>(datensatz, "akez_key_akez"),
                akez_key_akek = _ErmittleWert<int>(datensatz, "akez_key_akek"),
                akez_version = _ErmittleWert<int>(datensatz, "akez_version"),
                Status = ElementStatus.Original
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Akez element)
        {
            // These names match the @Akez parameters of the insert, update and select-one
            // statements.
            return new[]
            {
                Abfragen.ErzeugeParameter("@AkezMandant", element.akez_mandant),
                Abfragen.ErzeugeParameter("@AkezKeyAkez", element.akez_key_akez),
                Abfragen.ErzeugeParameter("@AkezKeyAkek", element.akez_key_akek),
                Abfragen.ErzeugeParameter("@AkezVersion", element.akez_version),
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Akez element)
        {
            // Deletion needs only the client and the assignment key, matching _SqlDelete.
            return new[]
            {
                Abfragen.ErzeugeParameter("@AkezMandant", element.akez_mandant),
                Abfragen.ErzeugeParameter("@AkezKeyAkez", element.akez_key_akez)
            };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Akez element)
        {
            // Replaces the current messages, rather than adding to them, with the result of
            // AkezPruefung for this element.
            AktuelleFehlermeldungen = new AkezPruefung().Pruefe(element);
        }
    }
}
