using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
	/// <summary>
	/// The service of the macro entries, over the MakroMapper: one text value a user keeps per
	/// form and name.
	/// </summary>
	public class MakroImplementation : ImplementationenBasis<Makro, IMakroMapper>, IMakroService
	{
		public MakroImplementation()
			: base(new MakroMapper())
		{
		}

		public MakroImplementation(IMakroMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}

		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public string LadeMakroEintrag(ServerParameter serverParameter, string formular, string bezeichnung)
		{
			Makro eintrag = Mapper.HoleEinen(serverParameter, _ErzeugeEintrag(serverParameter, formular, bezeichnung));
			return eintrag == null ? null : eintrag.makro_wert;
		}

		/// <summary>
		/// An existing entry gets the new value; otherwise a new entry is inserted.
		/// </summary>
		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public void AktualisiereMakroEintrag(ServerParameter serverParameter, string formular, string bezeichnung, string wert)
		{
			Makro eintrag = Mapper.HoleEinen(serverParameter, _ErzeugeEintrag(serverParameter, formular, bezeichnung))
				?? _ErzeugeEintrag(serverParameter, formular, bezeichnung);
			eintrag.makro_wert = wert;
			Speichere(serverParameter, eintrag);
		}

		private static Makro _ErzeugeEintrag(ServerParameter serverParameter, string formular, string bezeichnung)
		{
			return new Makro
			{
				makro_mandant = serverParameter.Mandant,
				makro_user = serverParameter.UserId,
				makro_formular = formular,
				makro_bezeichnung = bezeichnung,
				Status = ElementStatus.Neu
			};
		}
	}
}
