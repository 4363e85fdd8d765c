/*
 * Maps rows of dbo.prla, keyed by prla_mandant and prla_prlg, to Prla objects. It also supplies
 * the SQL texts, parameter lists, key check and validation hook that the DatenMapper base class
 * uses.
 */
using System;
using System.Data;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.Backend.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class PrlaMapper : DatenMapper<Prla>, IPrlaMapper
    {
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list selects only prla_mandant for the current mandant.
            _SqlSelectKurzliste = "SELECT prla_mandant FROM dbo.prla WHERE prla_mandant = @Mandant";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The select-all and filter-delete statements take @Mandant, while the single-row
            // statements take @PrlaMandant and @PrlaPrlg from the parameter lists below; the
            // filter delete removes every prla row of the mandant.
            _SqlSelectAlle = "SELECT * FROM dbo.prla WHERE prla_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.prla WHERE prla_mandant = @PrlaMandant " +
                              "  AND prla_prlg = @PrlaPrlg";
            _SqlDelete = "DELETE FROM dbo.prla WHERE prla_mandant = @PrlaMandant " +
                         "  AND prla_prlg = @PrlaPrlg";
            // The update changes only prla_bez and the editor fields; the key columns serve only
            // in the WHERE clause.
            _SqlUpdate = " UPDATE dbo.prla" +
                         "    SET prla_bez = @PrlaBez," +
                         "        prla_editor = @PrlaEditor," +
                         "        prla_editdat = @PrlaEditdat" +
                         " WHERE prla_mandant = @PrlaMandant " +
                         "  AND prla_prlg = @PrlaPrlg";
            _SqlInsert = "INSERT dbo.prla (prla_mandant, prla_prlg, prla_bez, prla_editor, " +
                         "  prla_editdat)" +
                         " VALUES (@PrlaMandant, @PrlaPrlg, @PrlaBez, @PrlaEditor, " +
                         "  @PrlaEditdat)";
            _SqlDeleteFuerFilter = "DELETE FROM dbo.prla WHERE prla_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Prla element)
        {
            // Rejects a mandant of zero or less, and a prlg that is null, empty or whitespace
            // only.
            if (element.prla_mandant <= 0 || string.IsNullOrWhiteSpace(element.prla_prlg))
            {
                throw new ArgumentException();
            }
        }

        public override Prla ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Status Geladen is set on every object built from a database row.
            return new Prla
                   {
                       prla_mandant = _ErmittleWert<byte>(datensatz, "prla_mandant"),
                       prla_prlg = _ErmittleWert<string>(datensatz, "prla_prlg"),
                       prla_bez = _ErmittleWert<string>(datensatz, "prla_bez"),
                       prla_editor = _ErmittleWert<short>(datensatz, "prla_editor"),
                       prla_editdat = _ErmittleWert<DateTime>(datensatz, "prla_editdat"),
                       Status = ElementStatus.Geladen
                   };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Prla element)
        {
            // Insert and update both use all five of these parameters.
            return new[]
                   {
                       Abfragen.ErzeugeParameter("@PrlaMandant", element.prla_mandant),
                       Abfragen.ErzeugeParameter("@PrlaPrlg", element.prla_prlg),
                       Abfragen.ErzeugeParameter("@PrlaBez", element.prla_bez),
                       Abfragen.ErzeugeParameter("@PrlaEditor", element.prla_editor),
                       Abfragen.ErzeugeParameter("@PrlaEditdat", element.prla_editdat),
                   };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Prla element)
        {
            // Only the two key columns are needed to identify the row to delete.
            return new[]
                   {
                       Abfragen.ErzeugeParameter("@PrlaMandant", element.prla_mandant),
                       Abfragen.ErzeugeParameter("@PrlaPrlg", element.prla_prlg),
                   };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Prla element)
        {
            // Each validated element replaces the error list with PrlaPruefung's result.
            AktuelleFehlermeldungen = new PrlaPruefung().Pruefe(element);
        }
    }
}
