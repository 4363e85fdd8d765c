/*
 * Chooses the print data type that matches a booking's runtime type, covering eight booking types.
 * The parameterless Erzeuge is not supported. The one-argument form returns null when the booking
 * is of an unknown type or when the created object is not a T.
 */
using ElvoNex.GlobaleDefinitionen.Artikelverwaltung.Helper;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
  public class DruckjobdatenFabrik : IFabrik
  {
    #region Implementation of IFabrik

    public T Erzeuge<T>()
      where T : class
    {
      // Callers must use the overload with a parameter, because the choice depends on the booking.
      throw new System.NotSupportedException();
    }

    public T Erzeuge<T>(object parameter)
      where T : class
    {
      // The checks run in sequence without else, so when a parameter matches more than one listed
      // type, the last match in this order wins.
      var result = (T)null;
      var buchung = parameter as BuchungDispoPlus;
      // The as T conversion yields null rather than throwing when T is not a base of the created
      // type.
      if (buchung != null)
        result = new DruckjobdatenDispoPlus() as T;

      var dispoMinusBuchung = parameter as BuchungDispoMinus;
      if (dispoMinusBuchung != null)
        result = new DruckjobdatenDispoMinus() as T;

      var wareneingangBuchung = parameter as BuchungWareneingang;
      if (wareneingangBuchung != null)
        result = new DruckjobdatenWareneingang() as T;

      var zugangAbgangBuchung = parameter as BuchungZugangAbgang;
      if (zugangAbgangBuchung != null)
        result = new DruckjobdatenZugangAbgang() as T;

      var filialVerschiebungBuchung = parameter as BuchungFilialverschiebung;
      if (filialVerschiebungBuchung != null)
        result = new DruckjobdatenFilialverschiebung() as T;

      var verteilungBuchung = parameter as BuchungDispoVerteilung;
      if (verteilungBuchung != null)
        result = new DruckjobdatenDispoVerteilung() as T;

      var druckBuchung = parameter as BuchungDruck;
      if (druckBuchung != null)
        result = new DruckjobdatenBuchungDruck() as T;

      var ruecknahmeBuchung = parameter as BuchungRuecknahme;
      if (ruecknahmeBuchung != null)
        result = new DruckjobdatenRuecknahme() as T;

      // A null parameter or an unlisted booking type leaves result null.
      return result;
    }

    #endregion
  }
}
