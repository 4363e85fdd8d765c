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

    protected abstract void _ErzeugeEtikettendatenAus(T buchung);

    protected abstract void _ErzeugeKarteikartendatenAus(T buchung);

    /// <summary>
    /// Not called within this class, so the lists stay null unless a derived type assigns them.
    /// </summary>
    private void _InitialisiereDruckjobdaten()
    {
      Etikettendaten = new List<IBuchungsparameterDruckjobsEtiketten>();
      Karteikartendaten = new List<IBuchungsparameterDruckjobsKarteikarten>();
    }
  }
}
