/*
 * Maps rows of dbo.prlp to Prlp objects and back by supplying the SQL text, key check, row reader
 * and parameter lists that the DatenMapper base class works with. A row is identified by mandant,
 * prlg and key_prlp together, and only the price can be changed in place. Whole-mandant queries
 * bind @Mandant, while the per-row statements bind the @Prlp… names produced by the two
 * parameter-list methods, so the names in the SQL and in those methods must stay identical.
 */
using GlobaleDefinitionen;
using System;
using System.Data;
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.Buchungen
{
   public class PrlpMapper : DatenMapper<Prlp>, IPrlpMapper
   {
      protected override void _DefiniereZusaetzlicheSqlStatements()
      {
         // The short list returns only the mandant column and filters by @Mandant, not by the
         // per-row @PrlpMandant name.
         _SqlSelectKurzliste =   
              "SELECT prlp_mandant " +
              "FROM dbo.prlp " +
              "WHERE prlp_mandant = @Mandant";
      }

      protected override void _DefiniereGenerierteSqlStatements()
      {
         _SqlSelectAlle =
              "SELECT * " +
              "FROM dbo.prlp " +
              "WHERE prlp_mandant = @Mandant";
 
         // Selects one row by the full three-part key, using the same three parameter names as the
         // delete statement.
         _SqlSelectEinen =
              "SELECT * " +
              "FROM dbo.prlp " +
              "WHERE prlp_mandant = @PrlpMandant " +
              "  AND prlp_prlg = @PrlpPrlg " +
              "  AND prlp_key_prlp = @PrlpKeyPrlp";

         _SqlDelete =
              "DELETE FROM dbo.prlp " +
              "WHERE prlp_mandant = @PrlpMandant " +
              "  AND prlp_prlg = @PrlpPrlg " +
              "  AND prlp_key_prlp = @PrlpKeyPrlp";

         // Only prlp_preis is written. A changed key value is used to find the row, so it cannot
         // be stored through this statement.
         _SqlUpdate =
              " UPDATE dbo.prlp " +
              "   SET prlp_preis = @PrlpPreis " +
              "WHERE prlp_mandant = @PrlpMandant " +
              "  AND prlp_prlg = @PrlpPrlg " +
              "  AND prlp_key_prlp = @PrlpKeyPrlp";

         _SqlInsert =
              "INSERT dbo.prlp " +
              "(prlp_mandant, prlp_prlg, prlp_key_prlp, prlp_preis) " +
              "VALUES (@PrlpMandant, @PrlpPrlg, @PrlpKeyPrlp, @PrlpPreis)";

         // Removes every row of the mandant, whatever its prlg and key_prlp.
         _SqlDeleteFuerFilter = "DELETE FROM dbo.prlp WHERE prlp_mandant = @Mandant";
      }

      protected override void _PruefeSchluesselFelder(Prlp element)
      {
         // Rejects a mandant or key of zero or below, and a prlg that is null, empty or whitespace
         // only. The exception carries no message.
         if ((element.prlp_mandant <= 0) || (string.IsNullOrWhiteSpace(element.prlp_prlg)) || (element.prlp_key_prlp <= 0))
         {
            throw new ArgumentException();
         }
      }

      public override Prlp ErzeugeDatenObjektAus(IDataRecord datensatz)
      {
         Prlp element = new Prlp();
         // Mandant and key are read as byte, so loaded values lie between 0 and 255.
         element.prlp_mandant = _ErmittleWert<byte>(datensatz, "prlp_mandant");
         element.prlp_prlg = _ErmittleWert<string>(datensatz, "prlp_prlg");
         element.prlp_key_prlp = _ErmittleWert<byte>(datensatz, "prlp_key_prlp");
         element.prlp_preis = _ErmittleWert<decimal>(datensatz, "prlp_preis");
         // Marks the object as an existing database row rather than a new element.
         element.Status = ElementStatus.Bestehend;
         return element;
      }

      protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Prlp element)
      {
         // Supplies all four parameters of _SqlInsert and _SqlUpdate. Renaming any of them here
         // breaks both statements.
         return new[] {Abfragen.ErzeugeParameter("@PrlpMandant", element.prlp_mandant),
                       Abfragen.ErzeugeParameter("@PrlpPrlg", element.prlp_prlg),
                       Abfragen.ErzeugeParameter("@PrlpKeyPrlp", element.prlp_key_prlp),
                       Abfragen.ErzeugeParameter("@PrlpPreis", element.prlp_preis)};         
      }

      protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Prlp element)
      {
         // Supplies only the three key parameters that _SqlDelete expects.
         return new[] {Abfragen.ErzeugeParameter("@PrlpMandant", element.prlp_mandant),
                       Abfragen.ErzeugeParameter("@PrlpPrlg", element.prlp_prlg),
                       Abfragen.ErzeugeParameter("@PrlpKeyPrlp", element.prlp_key_prlp)};
      }

      protected override void _SetzeAktuelleFehlermeldungenFuer(Prlp element)
      {
         // Each call replaces the previous messages with the PrlpPruefung result for this element.
         AktuelleFehlermeldungen = new PrlpPruefung().Pruefe(element);
      }
   }
}
