using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
	/// <summary>
	/// The service of the options, over the OptiMapper.
	/// </summary>
	public class OptiImplementation : ImplementationenBasis<Opti, IOptiMapper>, IOptiService
	{
		public OptiImplementation()
			: base(new OptiMapper())
		{
		}

		public OptiImplementation(IOptiMapper mapper)
			: base(mapper)
		{
		}

		public OptiImplementation(IOptiMapper mapper, IDbSessionFactory sessionFactory)
			: base(mapper, sessionFactory)
		{
		}

		/// <summary>
		/// The list "5132, 5135" names the options by number; blanks around a number are ignored,
		/// empty entries skipped, and a number that is no short throws FormatException or
		/// OverflowException.
		/// </summary>
		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public ObservableCollection<Opti> HoleOptionenMitKeyListeFuer(ServerParameter serverParameter, string optionen)
		{
			IList<short> nummern = (optionen ?? string.Empty)
				.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(x => x.Trim())
				.Where(x => x.Length > 0)
				.Select(short.Parse)
				.ToList();
			return Mapper.HoleOptionenFuer(serverParameter, nummern);
		}

		/// <summary>
		/// The option's value as a number; no record, an empty value or one that is no number gives
		/// the default.
		/// </summary>
		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public int HoleIntWertMitDefault(ServerParameter serverParameter, short option, int standardwert)
		{
			Opti opti = Mapper.HoleOptionenFuer(serverParameter, new List<short> { option }).FirstOrDefault();
			int wert;
			return opti != null && int.TryParse(opti.opti_wert, out wert) ? wert : standardwert;
		}
	}
}
