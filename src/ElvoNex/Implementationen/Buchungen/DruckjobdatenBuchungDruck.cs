/*
 * Builds label and index-card print data for a print booking. Each position gives one label entry
 * with the position's branch, reference and quantity under booking type 7. The booking gives a
 * single index card with its article keys.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using ElvoNex.Datenzugriff;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
  public class DruckjobdatenBuchungDruck : DruckjobdatenBasis<BuchungDruck>
  {
    private const byte _Buchart = 7;

    protected override void _ErzeugeEtikettendatenAus(BuchungDruck buchung)
    {
      // Replaces the list the base class created, so any entries already added to it are dropped.
      Etikettendaten = new List<IBuchungsparameterDruckjobsEtiketten>();
      if (buchung == null)
      {
        return;
      }

      foreach (var position in buchung.Positionen)
      {
        // PreisDatum treats DateTime.MinValue as "not set" and then uses today's date from
        // DatumsBereitsteller with the time removed; for example, three positions give three
        // entries that all share the article keys from the booking header.
        Etikettendaten.Add(new BuchungsparameterDruckjobsEtiketten
        {
          KeyAgru = buchung.KeyAgru,
          KeyAaus = buchung.KeyAaus,
          KeyFili = position.KeyFili,
          PosRef = position.PosRef,
          Menge = position.Menge,
          BuchArt = _Buchart,
          PreisDatum = buchung.PreisDatum == DateTime.MinValue
            ? DatumsBereitsteller.Jetzt().Date
            : buchung.PreisDatum,
          DruckTyp = _DruckTyp
        });
      }
    }

    protected override void _ErzeugeKarteikartendatenAus(BuchungDruck buchung)
    {
      // Exactly one card per booking, however many positions it has.
      Karteikartendaten = new List<IBuchungsparameterDruckjobsKarteikarten>
      {
        new BuchungsparameterDruckjobsKarteikarten
        {
          KeyAgru = buchung.KeyAgru,
          KeyAaus = buchung.KeyAaus
        }
      };
    }
  }
}
