/*
 * Maps rows of dbo.agru to Agru objects. Besides the select-all per client, it looks up one
 * article by client and key. The two parameters are built, the statement runs through the base
 * class's _FuehreSqlStatementAus, and the first row, if any, is returned.
 */
using System;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Reads the article base data of a client from dbo.agru, keyed by client and article; read
    /// only.
    /// </summary>
    public class AgruMapper : DatenMapper<Agru>, IAgruMapper
    {
        private const string _SqlSelectArtikel = "SELECT * FROM dbo.agru WHERE agru_mandant = @Mandant AND agru_key_agru = @KeyAgru";

        /// <summary>
        /// The article with the given key, or null when the client has none.
        /// </summary>
        public Agru HoleArtikelFuer(ServerParameter serverParameter, int keyAgru)
        {
            IDataParameter[] parameter =
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@KeyAgru", keyAgru)
            };
            var artikel = _FuehreSqlStatementAus(serverParameter, parameter, _SqlSelectArtikel);
            // The base call may give null. Both null and an empty list end as null, and if several
            // rows matched, only the first is used.
            return artikel == null ? null : artikel.FirstOrDefault();
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.agru WHERE agru_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Agru element)
        {
            // Both keys must be positive. agru_mandant is a byte, so for it only 0 fails, while
            // agru_key_agru also fails when negative.
            if (element == null || element.agru_mandant <= 0 || element.agru_key_agru <= 0)
                throw new ArgumentException();
        }

        public override Agru ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Agru
                   {
                       agru_mandant = _ErmittleWert<byte>(datensatz, "agru_mandant"),
                       agru_key_agru = _ErmittleWert<int>(datensatz, "agru_key_agru"),
                       agru_key_lief = _ErmittleWert<int>(datensatz, "agru_key_lief"),
                       agru_warengrp = _ErmittleWert<string>(datensatz, "agru_warengrp"),
                       Status = ElementStatus.Gespeichert
                   };
        }
    }
}
