/*
 * Reads the rows of dbo.mans for the client given in @Mandant and turns each record into a Mans
 * object that is marked as stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Reads the settings of a client from dbo.mans; they are read only.
    /// </summary>
    public class MansMapper : DatenMapper<Mans>, IMansMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.mans WHERE mans_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Mans element)
        {
            // mans_mandant is a byte, so only 0 fails this check; client 3, for example, passes.
            if (element == null || element.mans_mandant <= 0)
                throw new ArgumentException();
        }

        public override Mans ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Only mans_mandant and mans_aufs are taken from each record; the other columns that
            // SELECT * returns are ignored.
            return new Mans
                   {
                       mans_mandant = _ErmittleWert<byte>(datensatz, "mans_mandant"),
                       mans_aufs = _ErmittleWert<decimal?>(datensatz, "mans_aufs"),
                       Status = ElementStatus.Gespeichert
                   };
        }
    }
}
