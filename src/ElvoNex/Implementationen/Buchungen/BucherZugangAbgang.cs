/*
 * Prepares stock-in and stock-out bookings for their stored-procedure executor. It copies the
 * booking's header fields into a parameter object and encodes all positions into one sortiment
 * string through an ISortimentsstringErsteller. The short constructor creates a default string
 * builder and leaves parameters and executor to the base class, while the long one accepts all
 * three from the caller. InitialisiereBucher creates the executor from a database access object.
 */
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.Artikelverwaltung;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
  public class BucherZugangAbgang : BucherBasis<IBuchungZugangAbgang, IBuchungsparameterZugangAbgang, BuchungsergebnisZugangAbgang, IAusfuehrerZugangAbgang>
  {
    private readonly ISortimentsstringErsteller _SortimentsstringErsteller;

    public BucherZugangAbgang(IBuchungZugangAbgang buchung)
      : base(buchung)
    {
      _SortimentsstringErsteller = new SortimentsstringErsteller();
    }

    public BucherZugangAbgang(IBuchungZugangAbgang buchung, IBuchungsparameterZugangAbgang buchungsparameter, IAusfuehrerZugangAbgang spAusfuehrer,
      ISortimentsstringErsteller sortimentsstringErsteller)
      : base(buchung, buchungsparameter, spAusfuehrer)
    {
      _SortimentsstringErsteller = sortimentsstringErsteller;
    }

    public override void InitialisiereBucher(IDbZugriff dbZugriff)
    {
      // Replaces any executor passed to the long constructor, so an injected executor is lost if
      // this is called afterwards.
      _SpAusfuehrer = new AusfuehrerZugangAbgang(dbZugriff);
    }

    protected override void _ErzeugeBuchungsparameter()
    {
      // An existing parameter object is reused and all of the fields below are overwritten on it,
      // so repeated calls leave no values from an earlier booking.
      if (_Buchungsparameter == null)
      {
        _Buchungsparameter = new BuchungsparameterZugangAbgang();
      }

      _Buchungsparameter.Mandant = _Buchung.Parameter.Mandant;
      _Buchungsparameter.Editor = _Buchung.Parameter.Editor;
      _Buchungsparameter.KeyAgru = _Buchung.KeyAgru;
      _Buchungsparameter.KeyAaus = _Buchung.KeyAaus;
      _Buchungsparameter.KeyFili = _Buchung.KeyFili;
      _Buchungsparameter.Buchart = _Buchung.Buchart;
      // The only derived field: all positions are encoded into one string instead of being passed
      // one by one.
      _Buchungsparameter.Sortiment = _ErstelleSortimentsString();
      _Buchungsparameter.Memo = _Buchung.Memo;
      _Buchungsparameter.Buchdatum = _Buchung.Buchdatum;
      _Buchungsparameter.DjLieferschein = _Buchung.DjLieferschein;
      _Buchungsparameter.Bridge = _Buchung.Bridge;
      _Buchungsparameter.Buchgrund = _Buchung.Buchgrund;
    }

    private string _ErstelleSortimentsString()
    {
      // Cast throws InvalidCastException if any position does not implement IBuchungsPosition, and
      // ToList hands the builder a separate list.
      return _SortimentsstringErsteller.Erstelle(_Buchung.Positionen.Cast<IBuchungsPosition>().ToList());
    }
  }
}
