/*
 * Translates between dbo.makro rows and Makro objects. Select-all limits rows to the client in
 * @Mandant, while select-one, update and delete each address exactly one row through all four key
 * columns, which the parameter lists below bind from the element. Insert and update share one
 * parameter list, so a save binds the same five values whichever statement runs.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Maps rows of dbo.makro, keyed by client, user, form and name; the value can be saved back.
    /// </summary>
    public class MakroMapper : DatenMapper<Makro>, IMakroMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Uses @Mandant rather than @MakroMandant, so it needs a parameter that neither list
            // below builds.
            _SqlSelectAlle = "SELECT * FROM dbo.makro WHERE makro_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.makro WHERE makro_mandant = @MakroMandant AND makro_user = @MakroUser AND makro_formular = @MakroFormular AND makro_bezeichnung = @MakroBezeichnung";
            _SqlInsert = "INSERT INTO dbo.makro (makro_mandant, makro_user, makro_formular, makro_bezeichnung, makro_wert) VALUES (@MakroMandant, @MakroUser, @MakroFormular, @MakroBezeichnung, @MakroWert)";
            // Only makro_wert changes; the four key columns stay as they are and select the row,
            // so renaming a macro with these statements takes a delete and an insert.
            _SqlUpdate = "UPDATE dbo.makro SET makro_wert = @MakroWert WHERE makro_mandant = @MakroMandant AND makro_user = @MakroUser AND makro_formular = @MakroFormular AND makro_bezeichnung = @MakroBezeichnung";
            _SqlDelete = "DELETE FROM dbo.makro WHERE makro_mandant = @MakroMandant AND makro_user = @MakroUser AND makro_formular = @MakroFormular AND makro_bezeichnung = @MakroBezeichnung";
        }

        protected override void _PruefeSchluesselFelder(Makro element)
        {
            // All four key parts must be set: a client of 0, or a null or empty user, form or
            // name, throws; for example, makro_formular "" is rejected.
            if (element == null || element.makro_mandant <= 0 || string.IsNullOrEmpty(element.makro_user)
                || string.IsNullOrEmpty(element.makro_formular) || string.IsNullOrEmpty(element.makro_bezeichnung))
                throw new ArgumentException();
        }

        public override Makro ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Makro
                   {
                       makro_mandant = _ErmittleWert<byte>(datensatz, "makro_mandant"),
                       makro_user = _ErmittleWert<string>(datensatz, "makro_user"),
                       makro_formular = _ErmittleWert<string>(datensatz, "makro_formular"),
                       makro_bezeichnung = _ErmittleWert<string>(datensatz, "makro_bezeichnung"),
                       makro_wert = _ErmittleWert<string>(datensatz, "makro_wert"),
                       Status = ElementStatus.Gespeichert
                   };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Makro element)
        {
            // @MakroWert is not used by the key-only statements, so only insert and update need
            // this full list.
            return new[]
                   {
                       Abfragen.ErzeugeParameter("@MakroMandant", element.makro_mandant),
                       Abfragen.ErzeugeParameter("@MakroUser", element.makro_user),
                       Abfragen.ErzeugeParameter("@MakroFormular", element.makro_formular),
                       Abfragen.ErzeugeParameter("@MakroBezeichnung", element.makro_bezeichnung),
                       Abfragen.ErzeugeParameter("@MakroWert", element.makro_wert)
                   };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Makro element)
        {
            // Only the four keys, matching the WHERE clause of the delete statement.
            return new[]
                   {
                       Abfragen.ErzeugeParameter("@MakroMandant", element.makro_mandant),
                       Abfragen.ErzeugeParameter("@MakroUser", element.makro_user),
                       Abfragen.ErzeugeParameter("@MakroFormular", element.makro_formular),
                       Abfragen.ErzeugeParameter("@MakroBezeichnung", element.makro_bezeichnung)
                   };
        }
    }
}
