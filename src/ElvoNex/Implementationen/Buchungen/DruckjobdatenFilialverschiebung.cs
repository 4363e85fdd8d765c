/*
 * Builds label and index-card print data for a branch transfer under booking type 5. Each position
 * gives one label entry that takes its article keys from the position and its branch from the
 * target branch. Index cards are made once per distinct article key pair rather than once per
 * booking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
  public class DruckjobdatenFilialverschiebung : DruckjobdatenBasis<BuchungFilialverschiebung>
  {
    /// <summary>
    /// Protected so a derived type can fix the date; it is called once per position.
    /// </summary>
    protected Func<DateTime> _AktuellesDatum = () => DateTime.Today;
    private const byte _Buchart = 5;

    protected override void _ErzeugeEtikettendatenAus(BuchungFilialverschiebung buchung)
    {
      Etikettendaten = new List<IBuchungsparameterDruckjobsEtiketten>();
      // Unlike the other print data types, the article keys come from each position, so one
      // transfer can label several articles.
      foreach (var position in buchung.Positionen)
      {
        Etikettendaten.Add(new BuchungsparameterDruckjobsEtiketten
        {
          KeyAgru = position.KeyAgru,
          KeyAaus = position.KeyAaus,
          KeyFili = position.AnKeyFiliale,
          PosRef = position.PosRef,
          Menge = position.Menge,
          BuchArt = _Buchart,
          PreisDatum = _AktuellesDatum(),
          DruckTyp = _DruckTyp
        });
      }
    }

    protected override void _ErzeugeKarteikartendatenAus(BuchungFilialverschiebung buchung)
    {
      // Replaces the base list. For example, positions with key pairs (A,1), (A,1) and (B,2)
      // collapse to two cards, one for A/1 and one for B/2.
      Karteikartendaten = new List<IBuchungsparameterDruckjobsKarteikarten>();
      // The position type compares by value, so Distinct gives one card per article variant.
      var karteikartenList = buchung.Positionen
        .Select(x => new BuchungFilialverschiebungPosition {KeyAgru = x.KeyAgru, KeyAaus = x.KeyAaus})
        .Distinct();

      foreach (var karteikartenPosition in karteikartenList)
      {
        Karteikartendaten.Add(new BuchungsparameterDruckjobsKarteikarten
        {
          KeyAgru = karteikartenPosition.KeyAgru,
          KeyAaus = karteikartenPosition.KeyAaus
        });
      }
    }
  }
}
