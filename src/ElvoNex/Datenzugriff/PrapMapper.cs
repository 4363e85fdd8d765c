/*
 * Reads the rows of dbo.prap for the client in @Mandant into Prap objects and inserts new ones.
 * Insert parameter names match the column names with an @ prefix, and the key check requires the
 * client, prap_key_prak and the position number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Reads and inserts the discount positions of a client in dbo.prap.
    /// </summary>
    public class PrapMapper : DatenMapper<Prap>, IPrapMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.prap WHERE prap_mandant = @Mandant";
            // Only an insert is defined, so a stored Prap cannot be updated or deleted through
            // these statements.
            _SqlInsert = "INSERT INTO dbo.prap (prap_mandant, prap_key_prak, prap_posnr, prap_aktiv, prap_bez, prap_additiv, prap_rabatt) VALUES (@prap_mandant, @prap_key_prak, @prap_posnr, @prap_aktiv, @prap_bez, @prap_additiv, @prap_rabatt)";
        }

        protected override void _PruefeSchluesselFelder(Prap element)
        {
            // The client and position number are bytes, so they fail only at 0; prap_key_prak must
            // be positive, so -1, for example, throws.
            if (element == null || element.prap_mandant <= 0 || element.prap_key_prak <= 0 || element.prap_posnr <= 0)
                throw new ArgumentException();
        }

        public override Prap ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Prap
                   {
                       prap_mandant = _ErmittleWert<byte>(datensatz, "prap_mandant"),
                       prap_key_prak = _ErmittleWert<int>(datensatz, "prap_key_prak"),
                       prap_posnr = _ErmittleWert<byte>(datensatz, "prap_posnr"),
                       prap_aktiv = _ErmittleWert<bool>(datensatz, "prap_aktiv"),
                       prap_bez = _ErmittleWert<string>(datensatz, "prap_bez"),
                       prap_additiv = _ErmittleWert<bool>(datensatz, "prap_additiv"),
                       prap_rabatt = _ErmittleWert<decimal>(datensatz, "prap_rabatt"),
                       Status = ElementStatus.Gespeichert
                   };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Prap element)
        {
            // The seven parameters match the VALUES list of the insert one to one.
            return new[]
            {
                Abfragen.ErzeugeParameter("@prap_mandant", element.prap_mandant),
                Abfragen.ErzeugeParameter("@prap_key_prak", element.prap_key_prak),
                Abfragen.ErzeugeParameter("@prap_posnr", element.prap_posnr),
                Abfragen.ErzeugeParameter("@prap_aktiv", element.prap_aktiv),
                Abfragen.ErzeugeParameter("@prap_bez", element.prap_bez),
                Abfragen.ErzeugeParameter("@prap_additiv", element.prap_additiv),
                Abfragen.ErzeugeParameter("@prap_rabatt", element.prap_rabatt)
            };
        }
    }
}
