/*
 * Maps rows of dbo.vere to Vere objects for one client; the select-all statement filters on
 * @Mandant, and every object comes back marked Gespeichert.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Reads the supplier associations of a client from dbo.vere; they are read only.
    /// </summary>
    public class VereMapper : DatenMapper<Vere>, IVereMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.vere WHERE vere_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Vere element)
        {
            // vere_mandant is a byte, so this rejects only a null element and client 0.
            if (element == null || element.vere_mandant <= 0)
                throw new ArgumentException();
        }

        public override Vere ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Each column is fetched by its name through _ErmittleWert, so SELECT * may return the
            // columns in any order.
            return new Vere
                   {
                       vere_mandant = _ErmittleWert<byte>(datensatz, "vere_mandant"),
                       vere_key_lief = _ErmittleWert<int>(datensatz, "vere_key_lief"),
                       vere_verein = _ErmittleWert<string>(datensatz, "vere_verein"),
                       Status = ElementStatus.Gespeichert
                   };
        }
    }
}
