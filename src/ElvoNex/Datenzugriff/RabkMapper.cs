/*
 * Reads the rows of dbo.rabk for the client in @Mandant into Rabk objects, inserts new ones and
 * deletes by filter, with parameter names equal to the column names. rabk_key_aaus is stored but
 * is not part of the key check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Reads, inserts and deletes (by filter) the discount headers of a client in dbo.rabk.
    /// </summary>
    public class RabkMapper : DatenMapper<Rabk>, IRabkMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.rabk WHERE rabk_mandant = @Mandant";
            // No update statement exists, so these statements can write a changed Rabk only as a
            // new row.
            _SqlInsert = "INSERT INTO dbo.rabk (rabk_mandant, rabk_typ, rabk_key_rabk, rabk_key_aaus) VALUES (@rabk_mandant, @rabk_typ, @rabk_key_rabk, @rabk_key_aaus)";
            // On its own this deletes every row of the client.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.rabk WHERE rabk_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Rabk element)
        {
            // A client of 0, an empty or null rabk_typ, or a rabk_key_rabk that is not positive
            // throws.
            if (element == null || element.rabk_mandant <= 0 || string.IsNullOrEmpty(element.rabk_typ) || element.rabk_key_rabk <= 0)
                throw new ArgumentException();
        }

        public override Rabk ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Rabk
                   {
                       rabk_mandant = _ErmittleWert<byte>(datensatz, "rabk_mandant"),
                       rabk_typ = _ErmittleWert<string>(datensatz, "rabk_typ"),
                       rabk_key_rabk = _ErmittleWert<int>(datensatz, "rabk_key_rabk"),
                       rabk_key_aaus = _ErmittleWert<byte>(datensatz, "rabk_key_aaus"),
                       Status = ElementStatus.Gespeichert
                   };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Rabk element)
        {
            // The four values match the insert's VALUES list.
            return new[]
            {
                Abfragen.ErzeugeParameter("@rabk_mandant", element.rabk_mandant),
                Abfragen.ErzeugeParameter("@rabk_typ", element.rabk_typ),
                Abfragen.ErzeugeParameter("@rabk_key_rabk", element.rabk_key_rabk),
                Abfragen.ErzeugeParameter("@rabk_key_aaus", element.rabk_key_aaus)
            };
        }
    }
}
