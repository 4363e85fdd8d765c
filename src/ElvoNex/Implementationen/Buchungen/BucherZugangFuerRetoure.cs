/*
 * Prepares return-receipt bookings for their stored-procedure executor. It copies the booking's
 * date, credit, supplier answer, stock branch, flags and return keys one to one into a parameter
 * object. InitialisiereBucher creates the executor from a database access object.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
  public class BucherZugangFuerRetoure : BucherBasis<IBuchungZugangFuerRetoure, IBuchungsparameterZugangFuerRetoure, BuchungsergebnisZugangFuerRetoure, IAusfuehrerZugangFuerRetoure>
  {
    public BucherZugangFuerRetoure(IBuchungZugangFuerRetoure buchung)
      : base(buchung)
    {
    }

    public BucherZugangFuerRetoure(IBuchungZugangFuerRetoure buchung, IBuchungsparameterZugangFuerRetoure buchungsparameter, IAusfuehrerZugangFuerRetoure spAusfuehrer)
      : base(buchung, buchungsparameter, spAusfuehrer)
    {
    }

    public override void InitialisiereBucher(IDbZugriff dbZugriff)
    {
      // Replaces any executor given to the second constructor.
      _SpAusfuehrer = new AusfuehrerZugangFuerRetoure(dbZugriff);
    }

    protected override void _ErzeugeBuchungsparameter()
    {
      // A parameter object passed in by the caller is reused and overwritten field by field; a new
      // one is created only when there is none.
      if (_Buchungsparameter == null)
      {
        _Buchungsparameter = new BuchungsparameterZugangFuerRetoure();
      }

      _Buchungsparameter.BuchDatum = _Buchung.BuchDatum;
      _Buchungsparameter.Gutschrift = _Buchung.Gutschrift;
      _Buchungsparameter.Lieferantenantwort = _Buchung.Lieferantenantwort;
      _Buchungsparameter.KeyFiliBestand = _Buchung.KeyFiliBestand;
      _Buchungsparameter.BestandGebucht = _Buchung.BestandGebucht;
      _Buchungsparameter.Kundeinformiert = _Buchung.Kundeinformiert;
      // The return keys are assigned as they are, so the parameter object refers to whatever the
      // booking holds.
      _Buchungsparameter.RetourenKeys = _Buchung.RetourenKeys;
    }
  }
}
