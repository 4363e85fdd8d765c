/*
 * Turns each row of dbo.lief for the client in @Mandant into a Lief with status Gespeichert. Only
 * the select-all statement is set here, so this mapper defines no statement that writes rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Reads the suppliers of a client from dbo.lief; they are read only.
    /// </summary>
    public class LiefMapper : DatenMapper<Lief>, ILiefMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.lief WHERE lief_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Lief element)
        {
            // lief_mandant is a byte, so this rejects only a client of 0 or a null element;
            // lief_key_lief is not checked.
            if (element == null || element.lief_mandant <= 0)
                throw new ArgumentException();
        }

        public override Lief ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Lief
                   {
                       lief_mandant = _ErmittleWert<byte>(datensatz, "lief_mandant"),
                       lief_key_lief = _ErmittleWert<int>(datensatz, "lief_key_lief"),
                       lief_aufs = _ErmittleWert<decimal?>(datensatz, "lief_aufs"),
                       Status = ElementStatus.Gespeichert
                   };
        }
    }
}
