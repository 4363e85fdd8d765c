/*
 * Exposes the loading of promotional prices as a service operation. The work goes to the mapper,
 * and the outcome is wrapped in an Ergebnis, so callers get a success or error result instead of
 * an exception.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace ElvoNex.Implementationen.Buchungen {
  using global::Implementationen;
  using global::GlobaleDefinitionen;
  using Datenzugriff;

  public class AktionspreisImplementation : ImplementationenBasis<Aktionspreis, IAktionspreisMapper>, IAktionspreisService {
    #region Konstruktoren
    /// <summary>
    /// Without arguments, a new AktionspreisMapper is used; the other constructors accept a
    /// different mapper or session factory.
    /// </summary>
    public AktionspreisImplementation() : this(
      new AktionspreisMapper()
    ) {
    }

    public AktionspreisImplementation(IAktionspreisMapper mapper) : base(mapper) {
    }

    public AktionspreisImplementation(IAktionspreisMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory) {
    }
    #endregion
    #region IAktionspreisService Member
    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public Ergebnis<ObservableCollection<Aktionspreis>> LadeAktionspreise(ServerParameter serverParameter, int keyAgru, byte keyAaus) {
      try {
        return Ergebnis<ObservableCollection<Aktionspreis>>.Erfolg(
          Mapper.LadeAktionspreise(serverParameter, keyAgru, keyAaus)
        );
      } catch (System.Exception ex) {
        // Any exception is logged at Error level with the caller's UserId and the tag IPOS; only
        // its message reaches the caller.
        LogSchreiber.SchreibeLogEintrag(LogLevel.Error, ex.Message, serverParameter.UserId, "IPOS");
        return Ergebnis<ObservableCollection<Aktionspreis>>.UnerwarteterFehler(ex.Message);
      }
    }
    #endregion
  }
}
