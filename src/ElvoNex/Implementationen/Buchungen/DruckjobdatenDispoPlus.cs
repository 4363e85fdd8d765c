/*
 * Builds label and index-card print data for a dispo-plus booking under booking type 2. Each
 * position gives one label entry with its own branch and today's date as the price date. The
 * booking gives a single index card.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
  public class DruckjobdatenDispoPlus : DruckjobdatenBasis<BuchungDispoPlus>
  {
    /// <summary>
    /// Internal and writable so code in the same assembly can fix the date. It is called once per
    /// position, so a run that crosses midnight can put two different dates into the labels.
    /// </summary>
    internal Func<DateTime> _AktuellesDatum = () => DateTime.Today;
    private const byte _Buchart = 2;

    /// <summary>
    /// Adds to the list that ErzeugeDatenFuer has created.
    /// </summary>
    protected override void _ErzeugeEtikettendatenAus(BuchungDispoPlus buchung)
    {
      // The explicit type in foreach throws InvalidCastException for a position of any other type.
      foreach (BuchungDispoPlusPosition position in buchung.Positionen)
      {
        Etikettendaten.Add(new BuchungsparameterDruckjobsEtiketten
        {
          KeyAgru = buchung.KeyAgru,
          KeyAaus = buchung.KeyAaus,
          KeyFili = position.KeyFili,
          PosRef = position.PosRef,
          Menge = position.Menge,
          BuchArt = _Buchart,
          PreisDatum = _AktuellesDatum(),
          DruckTyp = _DruckTyp
        });
      }
    }

    /// <summary>
    /// Replaces the base list, giving one card per booking.
    /// </summary>
    protected override void _ErzeugeKarteikartendatenAus(BuchungDispoPlus buchung)
    {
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
