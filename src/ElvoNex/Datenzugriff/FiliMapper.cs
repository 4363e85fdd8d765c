/*
 * Maps the rows of dbo.fili to Fili objects for the DatenMapper base class. It supplies only a
 * select-all statement filtered by @Mandant, a key check and the conversion of one data record
 * into an object.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Reads the branches of a client from dbo.fili; the branches are read only.
    /// </summary>
    public class FiliMapper : DatenMapper<Fili>, IFiliMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Only the select-all statement is defined; a value for @Mandant must be bound when it
            // runs.
            _SqlSelectAlle = "SELECT * FROM dbo.fili WHERE fili_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Fili element)
        {
            // Throws an ArgumentException with no message for a null element or for a fili_mandant
            // of 0 or less.
            if (element == null || element.fili_mandant <= 0)
                throw new ArgumentException();
        }

        public override Fili ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Each object is marked Gespeichert because it was read from the database. fili_ztlg
            // is read as bool?, the only nullable column here.
            return new Fili
                   {
                       fili_mandant = _ErmittleWert<byte>(datensatz, "fili_mandant"),
                       fili_key_fili = _ErmittleWert<int>(datensatz, "fili_key_fili"),
                       fili_fili = _ErmittleWert<decimal>(datensatz, "fili_fili"),
                       fili_kommissionslager = _ErmittleWert<bool>(datensatz, "fili_kommissionslager"),
                       fili_ztlg = _ErmittleWert<bool?>(datensatz, "fili_ztlg"),
                       Status = ElementStatus.Gespeichert
                   };
        }
    }
}
