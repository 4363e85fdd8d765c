/*
 * Reads the rows of dbo.rabf for the client in @Mandant into Rabf objects, inserts new ones and
 * deletes by filter. There is no update and no single-row delete. The insert binds all nine
 * columns by their own names, and the key check covers the client, rabf_typ, rabf_key_rabk and the
 * position number, but not rabf_key_aaus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Reads, inserts and deletes (by filter) the free discount lines of a client in dbo.rabf.
    /// </summary>
    public class RabfMapper : DatenMapper<Rabf>, IRabfMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.rabf WHERE rabf_mandant = @Mandant";
            // Parameter names match the column names, so a new column needs an entry both here and
            // in the parameter list below.
            _SqlInsert = "INSERT INTO dbo.rabf (rabf_mandant, rabf_typ, rabf_key_rabk, rabf_key_aaus, rabf_posnr, rabf_aktiv, rabf_bez, rabf_additiv, rabf_rabatt) VALUES (@rabf_mandant, @rabf_typ, @rabf_key_rabk, @rabf_key_aaus, @rabf_posnr, @rabf_aktiv, @rabf_bez, @rabf_additiv, @rabf_rabatt)";
            // This is the base statement for deleting by filter; on its own it removes every row
            // of the client.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.rabf WHERE rabf_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Rabf element)
        {
            // rabf_typ must be non-empty text, rabf_key_rabk must be positive, and the byte client
            // and position must be nonzero; rabf_key_aaus may be 0.
            if (element == null || element.rabf_mandant <= 0 || string.IsNullOrEmpty(element.rabf_typ) || element.rabf_key_rabk <= 0 || element.rabf_posnr <= 0)
                throw new ArgumentException();
        }

        public override Rabf ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Rabf
                   {
                       rabf_mandant = _ErmittleWert<byte>(datensatz, "rabf_mandant"),
                       rabf_typ = _ErmittleWert<string>(datensatz, "rabf_typ"),
                       rabf_key_rabk = _ErmittleWert<int>(datensatz, "rabf_key_rabk"),
                       rabf_key_aaus = _ErmittleWert<byte>(datensatz, "rabf_key_aaus"),
                       rabf_posnr = _ErmittleWert<byte>(datensatz, "rabf_posnr"),
                       rabf_aktiv = _ErmittleWert<bool>(datensatz, "rabf_aktiv"),
                       rabf_bez = _ErmittleWert<string>(datensatz, "rabf_bez"),
                       rabf_additiv = _ErmittleWert<bool>(datensatz, "rabf_additiv"),
                       rabf_rabatt = _ErmittleWert<decimal>(datensatz, "rabf_rabatt"),
                       Status = ElementStatus.Gespeichert
                   };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Rabf element)
        {
            // The order follows the insert's column list, although binding is by name.
            return new[]
            {
                Abfragen.ErzeugeParameter("@rabf_mandant", element.rabf_mandant),
                Abfragen.ErzeugeParameter("@rabf_typ", element.rabf_typ),
                Abfragen.ErzeugeParameter("@rabf_key_rabk", element.rabf_key_rabk),
                Abfragen.ErzeugeParameter("@rabf_key_aaus", element.rabf_key_aaus),
                Abfragen.ErzeugeParameter("@rabf_posnr", element.rabf_posnr),
                Abfragen.ErzeugeParameter("@rabf_aktiv", element.rabf_aktiv),
                Abfragen.ErzeugeParameter("@rabf_bez", element.rabf_bez),
                Abfragen.ErzeugeParameter("@rabf_additiv", element.rabf_additiv),
                Abfragen.ErzeugeParameter("@rabf_rabatt", element.rabf_rabatt)
            };
        }
    }
}
