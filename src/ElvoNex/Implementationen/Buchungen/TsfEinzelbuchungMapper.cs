using System;
using System.Data;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    /// <summary>
    /// A transfer article is no table row: the single transfer reads stock through the Abes and
    /// Trbe services and books through the booking processor, so this mapper has no statements.
    /// </summary>
    public class TsfEinzelbuchungMapper : DatenMapper<TsfArtikel>, ITsfEinzelbuchungMapper
    {
        public override TsfArtikel ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            throw new NotSupportedException("Transfer articles are not read from a table.");
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
        }

        protected override void _PruefeSchluesselFelder(TsfArtikel element)
        {
            throw new NotSupportedException("Transfer articles are not stored in a table.");
        }
    }
}
