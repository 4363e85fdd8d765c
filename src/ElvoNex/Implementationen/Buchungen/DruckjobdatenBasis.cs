using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
  /// <summary>
  /// Base for print data of one booking type, holding label and index-card parameter lists.
  /// </summary>
  public abstract class DruckjobdatenBasis<T> : IDruckjobdaten
    where T : Buchung
  {
    /// <summary>
    /// Shared print type written into every label record.
    /// </summary>
    protected const int _DruckTyp = 1;

    public IList<IBuchungsparameterDruckjobsEtiketten> Etikettendaten { get; protected set; }
    public IList<IBuchungsparameterDruckjobsKarteikarten> Karteikartendaten { get; protected set; }

    /// <summary>
    /// Does nothing by default; derived types that need database access override it.
    /// </summary>
    public virtual void InitialisiereDbZugriff(IDbZugriff dbZugriff)
    {
    }

    /// <summary>
    /// Starts both lists anew and fills them from the booking, labels only when it asks for labels,
    /// index cards only when it asks for index cards; a booking of another type gives none.
    /// </summary>
    public void ErzeugeDatenFuer(IBuchung buchung)
    {
      _InitialisiereDruckjobdaten();
      var druckbuchung = buchung as T;
      if (druckbuchung == null)
      {
        return;
      }
      if (druckbuchung.DruckeEtikett)
      {
        _ErzeugeEtikettendatenAus(druckbuchung);
      }
      if (druckbuchung.DruckeKarteiKarte)
      {
        _ErzeugeKarteikartendatenAus(druckbuchung);
      }
    }

    protected abstract void _ErzeugeEtikettendatenAus(T buchung);

    protected abstract void _ErzeugeKarteikartendatenAus(T buchung);

    /// <summary>
    /// Called by ErzeugeDatenFuer first, so the derived types can add to both lists.
    /// </summary>
    private void _InitialisiereDruckjobdaten()
    {
      Etikettendaten = new List<IBuchungsparameterDruckjobsEtiketten>();
      Karteikartendaten = new List<IBuchungsparameterDruckjobsKarteikarten>();
    }
  }
}
