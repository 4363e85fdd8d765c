/*
 * Builds label and index-card print data for a dispo-minus booking under booking type 3. Each
 * position gives one label entry, and the booking gives a single index card.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
  public class DruckjobdatenDispoMinus : DruckjobdatenBasis<BuchungDispoMinus>
  {
    private const byte _Buchart = 3;

    /// <summary>
    /// Adds to the list that ErzeugeDatenFuer has created.
    /// </summary>
    protected override void _ErzeugeEtikettendatenAus(BuchungDispoMinus buchung)
    {
      // The explicit type in foreach casts each position and throws InvalidCastException if one is
      // of another type. The branch comes from the booking header rather than the position, and
      // the price date is the booking date.
      foreach (BuchungDispoMinusPosition position in buchung.Positionen)
      {
        Etikettendaten.Add(new BuchungsparameterDruckjobsEtiketten
        {
          KeyAgru = buchung.KeyAgru,
          KeyAaus = buchung.KeyAaus,
          KeyFili = buchung.KeyFili,
          PosRef = position.PosRef,
          Menge = position.Menge,
          BuchArt = _Buchart,
          PreisDatum = buchung.Buchungsdatum,
          DruckTyp = _DruckTyp
        });
      }
    }

    protected override void _ErzeugeKarteikartendatenAus(BuchungDispoMinus buchung)
    {
      // Replaces the base list with a one-element list, so each booking yields exactly one card.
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
