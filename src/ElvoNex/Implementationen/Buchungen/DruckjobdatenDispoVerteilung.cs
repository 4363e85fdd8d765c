/*
 * Builds label and index-card print data for a dispo distribution booking under booking type 101.
 * Unlike the other print data types, the label positions are not read from a position list.
 * Instead they are parsed from the booking's sortiment string through an
 * ISortimentsstringZerleger. Every label goes to the booking's target branch, and one index card
 * is made per booking.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.Artikelverwaltung.Helper;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
  public class DruckjobdatenDispoVerteilung : DruckjobdatenBasis<BuchungDispoVerteilung>
  {
    private const byte _Buchart = 101;

    private readonly ISortimentsstringZerleger _SortimentsstringZerleger;

    /// <summary>
    /// Uses a default parser; the other constructor lets the caller supply one.
    /// </summary>
    public DruckjobdatenDispoVerteilung()
      : this(new SortimentsstringZerleger())
    {
    }

    /// <summary>
    /// Protected so a derived type can fix the date; as a field initializer it is set before either
    /// constructor body runs.
    /// </summary>
    protected Func<DateTime> _AktuellesDatum = () => DateTime.Today;

    public DruckjobdatenDispoVerteilung(ISortimentsstringZerleger sortimentsstringZerleger)
    {
      _SortimentsstringZerleger = sortimentsstringZerleger;
    }

    protected override void _ErzeugeEtikettendatenAus(BuchungDispoVerteilung buchung)
    {
      // Starts a new list in place of the base one, so entries added earlier are dropped.
      Etikettendaten = new List<IBuchungsparameterDruckjobsEtiketten>();
      if (buchung == null)
      {
        return;
      }

      // Each parsed entry supplies only PosRef and Menge. The article keys and the branch
      // AnKeyFiliale are the same for every label, so a string encoding four positions yields four
      // labels for one branch.
      var positionen = _SortimentsstringZerleger.Zerlege(buchung.Sortiment);
      foreach (var position in positionen)
      {
        Etikettendaten.Add(new BuchungsparameterDruckjobsEtiketten
        {
          KeyAgru = buchung.KeyAgru,
          KeyAaus = buchung.KeyAaus,
          KeyFili = buchung.AnKeyFiliale,
          PosRef = position.PosRef,
          Menge = position.Menge,
          BuchArt = _Buchart,
          PreisDatum = _AktuellesDatum(),
          DruckTyp = _DruckTyp
        });
      }
    }

    protected override void _ErzeugeKarteikartendatenAus(BuchungDispoVerteilung buchung)
    {
      // Always a fresh list, holding one card when a booking is given.
      Karteikartendaten = new List<IBuchungsparameterDruckjobsKarteikarten>();
      if (buchung == null)
      {
        return;
      }

      Karteikartendaten.Add(
        new BuchungsparameterDruckjobsKarteikarten
        {
          KeyAgru = buchung.KeyAgru,
          KeyAaus = buchung.KeyAaus,
        });
    }
  }
}
