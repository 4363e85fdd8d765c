/*
 * Maps dbo.trbe rows to Trbe objects, each marked Unveraendert. Besides the base select-all on
 * @Mandant, it keeps a second statement that narrows the rows to one article execution, one size,
 * and one pair of sending and receiving branches. HoleTransferbestandFuer fills that statement's
 * six parameters from the TsfArtikel. Checks of key fields are not supported.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// Reads the transfer stock (dbo.trbe) of an article size on its way from one branch to
    /// another, oldest booking first. The stock is read only.
    /// </summary>
    public class TrbeMapper : Datenzugriff.DatenMapper<Trbe>, ITrbeMapper
    {
        /// <summary>
        /// Set in _DefiniereGenerierteSqlStatements together with _SqlSelectAlle; it stays null
        /// until that method runs.
        /// </summary>
        private string _SqlSelectFuerArtikel;

        public IList<Trbe> HoleTransferbestandFuer(ServerParameter serverParameter, TsfArtikel artikel)
        {
            // All six values must match exactly, so a transfer in the other direction (KeyFiliVon
            // and KeyFiliAn swapped) is not included. No match gives an empty list.
            return _FuehreSqlStatementAus(serverParameter, new[]
                {
                    Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                    Abfragen.ErzeugeParameter("@KeyAgru", artikel.KeyAgru),
                    Abfragen.ErzeugeParameter("@KeyAaus", artikel.KeyAaus),
                    Abfragen.ErzeugeParameter("@PosRef", artikel.PosRef),
                    Abfragen.ErzeugeParameter("@KeyFiliVon", artikel.KeyFiliVon),
                    Abfragen.ErzeugeParameter("@KeyFiliAn", artikel.KeyFiliAn)
                }, _SqlSelectFuerArtikel);
        }

        public override Trbe ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Trbe
            {
                trbe_mandant = _ErmittleWert<byte>(datensatz, "trbe_mandant"),
                trbe_t_bkor_nummer = _ErmittleWert<int>(datensatz, "trbe_t_bkor_nummer"),
                trbe_key_agru = _ErmittleWert<int>(datensatz, "trbe_key_agru"),
                trbe_key_aaus = _ErmittleWert<byte>(datensatz, "trbe_key_aaus"),
                trbe_pos_ref = _ErmittleWert<byte>(datensatz, "trbe_pos_ref"),
                trbe_key_fili_von = _ErmittleWert<int>(datensatz, "trbe_key_fili_von"),
                trbe_key_fili_an = _ErmittleWert<int>(datensatz, "trbe_key_fili_an"),
                trbe_menge = _ErmittleWert<decimal>(datensatz, "trbe_menge"),
                trbe_buchdatum = _ErmittleWert<DateTime>(datensatz, "trbe_buchdatum"),
                Status = ElementStatus.Unveraendert
            };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.trbe WHERE trbe_mandant = @Mandant";
            // Sorted by trbe_buchdatum ascending; rows with equal booking dates come in no fixed
            // order.
            _SqlSelectFuerArtikel = @"
SELECT * FROM dbo.trbe
 WHERE trbe_mandant = @Mandant
   AND trbe_key_agru = @KeyAgru AND trbe_key_aaus = @KeyAaus AND trbe_pos_ref = @PosRef
   AND trbe_key_fili_von = @KeyFiliVon AND trbe_key_fili_an = @KeyFiliAn
 ORDER BY trbe_buchdatum";
        }

        protected override void _PruefeSchluesselFelder(Trbe element)
        {
            // Always throws, so base operations that check key fields fail for Trbe.
            throw new NotSupportedException();
        }
    }
}
