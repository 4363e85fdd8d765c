/*
 * Turns a list of discount conditions (Akek) into ErweiterteRabattParameter for two callers, AVW
 * and ANB, which differ only in the AufrufeVonAnb flag. The order discount and item discount fill
 * the fixed additional-discount fields. Every condition with a discount type above 2 is passed on
 * as a list.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
   public class RabattParameterAusKonditionenErsteller : IRabattParameterAusKonditionenErsteller
   {
      /// <summary>
      /// AufrufeVonAnb stays false through the default argument.
      /// </summary>
      public ErweiterteRabattParameter ErstelleParameterFuerAvwAus(IList<Akek> konditionen)
      {
         return _ErstelleParameterAus(konditionen);
      }

      public ErweiterteRabattParameter ErstelleParameterFuerAnbAus(IList<Akek> konditionen)
      {
         // Marks the parameters as coming from order processing, which sets AufrufeVonAnb.
         return _ErstelleParameterAus(konditionen, aufrufAusAuftragsbearbeitung: true);
      }

      /// <summary>
      /// Discount type 2 is the order discount and type 1 the item discount (RabattartenEnum, as
      /// AkekImplementation stores them); only the first of each counts and every type above 2 goes to the extra list unchanged.
      /// </summary>
      private ErweiterteRabattParameter _ErstelleParameterAus(IList<Akek> konditionen, 
                                                              bool aufrufAusAuftragsbearbeitung = false)
      {
         // FirstOrDefault ignores later conditions of the same type and yields null when the type
         // is absent.
         var auftragsrabatt = konditionen.FirstOrDefault(x => x.RabattArtNr.Equals((short) RabattartenEnum.Auftragsrabatt));
         var artikelrabatt = konditionen.FirstOrDefault(x => x.RabattArtNr.Equals((short) RabattartenEnum.Artikelrabatt));
         return new ErweiterteRabattParameter
         {
            AkekListe = konditionen.Where(x => x.RabattArtNr > 2).ToList(),
            Zusatzrabatte = new ErweiterteZusatzrabatte { AufrufeVonAnb = aufrufAusAuftragsbearbeitung,
                                                          Artikelrabatt = artikelrabatt == null ? 0 : artikelrabatt.akek_rabatt,
                                                          SummierungsArtArtikel = artikelrabatt == null ? RabattSummierungsArt.Zuschlagen : artikelrabatt.SummierungsArt,
                                                          ArtikelrabattAmAnfang = artikelrabatt != null && artikelrabatt.akek_anfang,
                                                          Auftragsrabatt = auftragsrabatt == null ? 0 : auftragsrabatt.akek_rabatt,
                                                          SummierungsArtAuftrag = auftragsrabatt == null ? RabattSummierungsArt.Zuschlagen : auftragsrabatt.SummierungsArt,
                                                          AuftragsrabattAmAnfang = auftragsrabatt != null && auftragsrabatt.akek_anfang }};
      }
   }
}
