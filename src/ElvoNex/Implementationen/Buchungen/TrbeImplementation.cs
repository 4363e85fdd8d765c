/*
 * Reads transfer stock (Trbe) for an article through the mapper. A null or empty mapper result and
 * any exception caught during the query are all turned into a new empty list, and the exception is
 * logged first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class TrbeImplementation : ImplementationenBasis<Trbe, ITrbeMapper>, ITrbeService
    {
        /// <summary>
        /// The parameterless constructor uses a new TrbeMapper; the other constructors pass the
        /// mapper and session factory on to ImplementationenBasis.
        /// </summary>
        public TrbeImplementation() : base(new TrbeMapper())
        {
        }

        public TrbeImplementation(ITrbeMapper mapper) : base(mapper)
        {
        }

        public TrbeImplementation(ITrbeMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Trbe> HoleTransferbestandFuer(ServerParameter serverParameter, TsfArtikel artikel)
        {
            try
            {
                IList<Trbe> bestand = Mapper.HoleTransferbestandFuer(serverParameter, artikel);
                if (bestand == null || !bestand.Any())
                {
                    return new List<Trbe>();
                }
                return bestand;
            }
            catch (Exception e)
            {
                // The exception is logged under the caller's UserId. A failed query then looks the
                // same to callers as one that found no transfer stock.
                LogSchreiber.SchreibeException(e, serverParameter.UserId, "IPOS");
                return new List<Trbe>();
            }
        }
    }
}
