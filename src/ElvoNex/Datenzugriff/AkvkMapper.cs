/*
 * Maps rows of dbo.akvk to Akvk objects. Besides the select-all per client, it returns all rows of
 * one supplier key for the client from ServerParameter, with the statement run through the base
 * class. That list is sorted ascending by akvk_bis_ek.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Reads the suppliers' sales-price calculation rules of a client from dbo.akvk; they are read only.
    /// </summary>
    public class AkvkMapper : DatenMapper<Akvk>, IAkvkMapper
    {
        /// <summary>
        /// Only this statement fixes an order. The select-all one has no ORDER BY, so its rows come
        /// back in whatever order the database chooses.
        /// </summary>
        private const string _SqlSelectFuerLieferanten =
            "SELECT * FROM dbo.akvk WHERE akvk_mandant = @Mandant AND akvk_key_lief = @KeyLief ORDER BY akvk_bis_ek";

        public IList<Akvk> HoleAlleFuerLieferanten(ServerParameter serverParameter, int keyLief)
        {
            // The base call's result is passed on unchanged, so null or an empty list reaches the
            // caller as is.
            return _FuehreSqlStatementAus(serverParameter, new[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@KeyLief", keyLief)
            }, _SqlSelectFuerLieferanten);
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.akvk WHERE akvk_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Akvk element)
        {
            // Only the client is checked here; akvk_key_lief may be any value.
            if (element == null || element.akvk_mandant <= 0)
                throw new ArgumentException();
        }

        public override Akvk ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Akvk
                   {
                       akvk_mandant = _ErmittleWert<byte>(datensatz, "akvk_mandant"),
                       akvk_key_lief = _ErmittleWert<int>(datensatz, "akvk_key_lief"),
                       akvk_warengrp = _ErmittleWert<string>(datensatz, "akvk_warengrp"),
                       akvk_bis_ek = _ErmittleWert<decimal>(datensatz, "akvk_bis_ek"),
                       akvk_kalkulation = _ErmittleWert<decimal>(datensatz, "akvk_kalkulation"),
                       akvk_multiplikator = _ErmittleWert<decimal?>(datensatz, "akvk_multiplikator"),
                       akvk_zugabe = _ErmittleWert<decimal?>(datensatz, "akvk_zugabe"),
                       Status = ElementStatus.Gespeichert
                   };
        }
    }
}
