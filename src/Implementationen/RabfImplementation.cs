using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
	/// <summary>
	/// The service of the free discount lines, over the RabfMapper.
	/// </summary>
	public class RabfImplementation : ImplementationenBasis<Rabf, IRabfMapper>, IRabfService
	{
		public RabfImplementation()
			: base(new RabfMapper())
		{
		}

		public RabfImplementation(IRabfMapper mapper)
			: base(mapper)
		{
		}

		public RabfImplementation(IRabfMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}

		/// <summary>
		/// The lines replace those of their header: the header's old lines are deleted, then the
		/// new ones are inserted, all on the caller's database access.
		/// </summary>
		public FehlerObjekt SpeichereListeInBestehenderTransaktion(ServerParameter serverParameter, IList<Rabf> liste, IDbZugriff dbZugriff)
		{
			InitialisiereImplementation(dbZugriff);
			if (liste.Count > 0)
			{
				LoescheFuerFilter(serverParameter, new List<Filterkriterium>
				{
					Filterkriterium.FilterkriteriumFuer<Rabf>(Filtertyp.Und, Operator.Gleich, r => r.rabf_typ, liste[0].rabf_typ),
					Filterkriterium.FilterkriteriumFuer<Rabf>(Filtertyp.Und, Operator.Gleich, r => r.rabf_key_rabk, liste[0].rabf_key_rabk),
					Filterkriterium.FilterkriteriumFuer<Rabf>(Filtertyp.Und, Operator.Gleich, r => r.rabf_key_aaus, liste[0].rabf_key_aaus)
				});
			}
			return SpeichereListe(serverParameter, liste);
		}
	}
}
