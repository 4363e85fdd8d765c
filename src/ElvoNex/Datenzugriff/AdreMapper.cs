/*
 * Maps rows of dbo.adre to Adre objects for the DatenMapper base. It supplies three things: the
 * select-all statement, filtered by the client in @Mandant; the key check; and the row-to-object
 * conversion. Every object built from a row is marked Gespeichert.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Reads the addresses of a client from dbo.adre; they are read only.
    /// </summary>
    public class AdreMapper : DatenMapper<Adre>, IAdreMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.adre WHERE adre_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Adre element)
        {
            // Only the client is checked, because the select filters on it alone. adre_mandant is
            // a byte, so the test fails only for 0 or a null element.
            if (element == null || element.adre_mandant <= 0)
                throw new ArgumentException();
        }

        public override Adre ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Adre
                   {
                       adre_mandant = _ErmittleWert<byte>(datensatz, "adre_mandant"),
                       adre_key_adre = _ErmittleWert<int>(datensatz, "adre_key_adre"),
                       adre_typ = _ErmittleWert<byte>(datensatz, "adre_typ"),
                       adre_ansart = _ErmittleWert<byte>(datensatz, "adre_ansart"),
                       Status = ElementStatus.Gespeichert
                   };
        }
    }
}
