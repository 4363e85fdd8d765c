/*
 * Maps rows of dbo.vert to Vert objects for one client; the select-all statement filters on
 * @Mandant, and each object is marked Gespeichert as it comes from the database.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Reads the distributions of a client from dbo.vert; the distributions are read only.
    /// </summary>
    public class VertMapper : DatenMapper<Vert>, IVertMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.vert WHERE vert_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Vert element)
        {
            // As vert_mandant is a byte, the check fails only for a null element or client 0.
            if (element == null || element.vert_mandant <= 0)
                throw new ArgumentException();
        }

        public override Vert ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // vert_filialkeys is taken as the raw string of the column, without being split or
            // checked.
            return new Vert
                   {
                       vert_mandant = _ErmittleWert<byte>(datensatz, "vert_mandant"),
                       vert_key_vert = _ErmittleWert<int>(datensatz, "vert_key_vert"),
                       vert_bez = _ErmittleWert<string>(datensatz, "vert_bez"),
                       vert_manuelle_eingabe = _ErmittleWert<bool>(datensatz, "vert_manuelle_eingabe"),
                       vert_filialkeys = _ErmittleWert<string>(datensatz, "vert_filialkeys"),
                       Status = ElementStatus.Gespeichert
                   };
        }
    }
}
