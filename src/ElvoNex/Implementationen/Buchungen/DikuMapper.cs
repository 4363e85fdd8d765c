/*
 * Maps rows of dbo.diku to Diku objects, each marked Unveraendert. Only branch, size, quantity and
 * an optional customer key are taken, and the select-all statement filters on @Mandant.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Reads the customer orders (dbo.diku) of the client, by filter. They are read only.
    /// </summary>
    public class DikuMapper : Datenzugriff.DatenMapper<Diku>, IDikuMapper
    {
        public override Diku ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // diku_key_kund is read as int?, so an order without a customer keeps null.
            return new Diku
            {
                diku_key_fili = _ErmittleWert<int>(datensatz, "diku_key_fili"),
                diku_pos_ref = _ErmittleWert<byte>(datensatz, "diku_pos_ref"),
                diku_menge = _ErmittleWert<decimal>(datensatz, "diku_menge"),
                diku_key_kund = _ErmittleWert<int?>(datensatz, "diku_key_kund"),
                Status = ElementStatus.Unveraendert
            };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.diku WHERE diku_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Diku element)
        {
            // Always throws, so any base operation that checks key fields fails for Diku.
            throw new NotSupportedException();
        }
    }
}
