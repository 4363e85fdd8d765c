/*
 * Runs the stored-procedure executor that deletes old transfers and writes one "Bucher" log entry
 * per run. The log level and message come from the first error in the result, or from a fixed
 * success text when there is none. FuehreAus stores this outcome in _Level and _Meldung, and
 * ExportErfolgreich reads it, so that property reflects the most recent FuehreAus call.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.Buchungen;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen.Bucher
{
  public class AlteTransfersLoeschenTaskAusfuehrer : ITaskAusfuehrer
  {
    private readonly SpAusfuehrerFabrik<IBuchungsparameterAlteTransfersLoeschen, Buchungsergebnis> _SpAusfuehrerFabrik;

    /// <summary>
    /// Overwritten by every FuehreAus call and holds only the outcome of the last run.
    /// </summary>
    private LogLevel _Level;
    private string _Meldung;

    /// <summary>
    /// Reports success only when the last deletion logged no error.
    /// </summary>
    public bool ExportErfolgreich
    {
      get
      {
        return _Level == LogLevel.Info;
      }
    }

    public AlteTransfersLoeschenTaskAusfuehrer()
      : this(new SpAusfuehrerFabrik<IBuchungsparameterAlteTransfersLoeschen, Buchungsergebnis>())
    {
    }

    public AlteTransfersLoeschenTaskAusfuehrer(SpAusfuehrerFabrik<IBuchungsparameterAlteTransfersLoeschen, Buchungsergebnis> spAusfuehrer)
    {
      _SpAusfuehrerFabrik = spAusfuehrer;
    }

    public void FuehreAus(Task task, ServerParameter parameter)
    {
      var spAusfuehrer = _HoleSpAusfuehrer();
      // The task argument is not used; only the server parameter and a fresh deletion parameter
      // object reach the executor.
      var ergebnis = spAusfuehrer.Execute(parameter, new BuchungsparameterAlteTransfersLoeschen());
      // Only the first error message is kept, and an empty string selects the success path in
      // _ErmittleMeldung.
      _ErmittleMeldung(ergebnis.Buchungsfehler.HatFehler() ? ergebnis.Buchungsfehler.Fehlermeldungen[0].Fehlermeldung : string.Empty);
      LogSchreiber.SchreibeLogEintrag(_Level, _Meldung, parameter.UserId, "Bucher", null);
    }

    /// <summary>
    /// Virtual so a derived type can return an executor that does not come from the factory.
    /// </summary>
    protected virtual ISpAusfuehrer<IBuchungsparameterAlteTransfersLoeschen, Buchungsergebnis> _HoleSpAusfuehrer()
    {
      return _SpAusfuehrerFabrik.ErzeugeFuer<Buchungsergebnis>(new Buchungsergebnis());
    }

    /// <summary>
    /// A null or empty text gives Info with the fixed success message; any other text becomes the
    /// message itself with level Error.
    /// </summary>
    private void _ErmittleMeldung(string fehler)
    {
      if (string.IsNullOrEmpty(fehler))
      {
        _Meldung = "Das Löschen von alte Transfers wurde ohne Probleme durchgeführt.";
        _Level = LogLevel.Info;
        return;
      }

      _Meldung = fehler;
      _Level = LogLevel.Error;
    }
  }
}
