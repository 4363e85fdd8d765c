/*
 * Provides the Wabe data service by handing a WabeMapper, or an injected mapper and optional
 * session factory, to the generic ImplementationenBasis.
 */
using Implementationen;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
  public class WabeImplementation : ImplementationenBasis<Wabe, IWabeMapper>, IWabeService
  {
    public WabeImplementation() : base(new WabeMapper())
    { }

    public WabeImplementation(IWabeMapper mapper) : base(mapper)
    { }

    public WabeImplementation(IWabeMapper mapper, ElvoNex.Datenzugriff.IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
    { }
  }
}
