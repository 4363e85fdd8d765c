/*
 * Serves the article base data by handing each call to an IAgruMapper; the parameterless
 * constructor builds its own AgruMapper, the others take a given mapper and, optionally, a session
 * factory.
 */
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
	/// <summary>
	/// The service of the article base data, over the AgruMapper (read only).
	/// </summary>
	public class AgruImplementation : ImplementationenBasis<Agru, IAgruMapper>, IAgruService
	{
		public AgruImplementation()
			: base(new AgruMapper())
		{
		}

		public AgruImplementation(IAgruMapper mapper)
			: base(mapper)
		{
		}

		public AgruImplementation(IAgruMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}

		/// <summary>
		/// Passes the caller's ServerParameter on unchanged, so the mapper reads with that client
		/// and user; the mapper decides what an unknown key returns.
		/// </summary>
		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public Agru HoleArtikelFuer(ServerParameter serverParameter, int keyAgru)
		{
			return Mapper.HoleArtikelFuer(serverParameter, keyAgru);
		}
	}
}
