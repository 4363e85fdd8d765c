/*
 * Exposes the open purchase order line queries as service operations, passing each call unchanged
 * to an IOffeneArtikelAuftragsPositionErmittler. Exceptions from the mapper are not caught here.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using ElvoNex.Implementationen.Buchungen;
using ElvoNex.Datenzugriff;

namespace Implementationen {
  using GlobaleDefinitionen;

  [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
  public class OffeneArtikelAuftragsPositionImplementation: ImplementationenBasis<OffeneArtikelAuftragsPosition, IOffeneArtikelAuftragsPositionErmittler>,
    IOffeneArtikelAuftragsPositionService {    
    #region Konstruktoren
    /// <summary>
    /// Without arguments, the mapper comes from DatenMapperFabrikImplementationenBuchungen; the
    /// other constructors accept a given mapper and session factory.
    /// </summary>
    public OffeneArtikelAuftragsPositionImplementation():
      base(DatenMapperFabrikImplementationenBuchungen.Erzeuge<IOffeneArtikelAuftragsPositionErmittler>()) {
    }

    public OffeneArtikelAuftragsPositionImplementation(IOffeneArtikelAuftragsPositionErmittler mapper):
      base(mapper) {
    }

    public OffeneArtikelAuftragsPositionImplementation(IOffeneArtikelAuftragsPositionErmittler mapper, IDbSessionFactory sessionFactory):
      base(mapper, sessionFactory) {
    }
    #endregion
    #region IOffeneArtikelAuftragsPositionService Member
    /// <summary>
    /// Impersonation Allowed lets the operation run under the caller's identity when the host
    /// enables impersonation.
    /// </summary>
    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public IList<OffeneArtikelAuftragsPosition> HoleOffeneDispos(ServerParameter serverParameter, int keyAgru, byte keyAaus) {
      return Mapper.HoleOffeneDispos(serverParameter, keyAgru, keyAaus);
    }

    /// <summary>
    /// A bestNr of zero or less returns open quantities from every order for keyAgru and keyAaus; a
    /// positive value returns only those of that order.
    /// </summary>
    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public IList<OffeneArtikelAuftragsPosition> HoleOffeneDisposFuerWareneingang(ServerParameter serverParameter, int keyAgru, byte keyAaus, int bestNr) {
      return Mapper.HoleOffeneDisposFuerWareneingang(serverParameter, keyAgru, keyAaus, bestNr);
    }
    #endregion
  }
}
