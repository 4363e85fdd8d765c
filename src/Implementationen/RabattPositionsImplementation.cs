using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
	/// <summary>
	/// The service of the discount positions (dbo.prap): a set of discounts saved under a new key.
	/// </summary>
	public class RabattPositionsImplementation : ImplementationenBasis<Prap, IPrapMapper>, IRabattPositionsService
	{
		public RabattPositionsImplementation()
			: base(new PrapMapper())
		{
		}

		public RabattPositionsImplementation(IPrapMapper mapper)
			: base(mapper)
		{
		}

		public RabattPositionsImplementation(IPrapMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}

		private readonly ISchluesselGeneratorBasis _SchluesselGenerator = new SchluesselGeneratorBasis();

		public override void InitialisiereImplementation(IDbZugriff dbZugriff)
		{
			base.InitialisiereImplementation(dbZugriff);
			_SchluesselGenerator.Initialisiere(dbZugriff);
		}

		/// <summary>
		/// Saves the discounts under a new key of the "prak" counter and returns that key; an error
		/// of the save is thrown.
		/// </summary>
		public int SpeichereRabatte(ServerParameter serverParameter, IList<Prap> rabatte)
		{
			int keyPrak = _SchluesselGenerator.HoleSchluesselFuer(serverParameter, "prak");
			foreach (Prap rabatt in rabatte)
			{
				rabatt.prap_mandant = serverParameter.Mandant;
				rabatt.prap_key_prak = keyPrak;
			}
			FehlerObjekt fehler = SpeichereListe(serverParameter, rabatte);
			if (fehler.HatFehler())
			{
				throw new System.InvalidOperationException(fehler.Fehlermeldung());
			}
			return keyPrak;
		}
	}
}
