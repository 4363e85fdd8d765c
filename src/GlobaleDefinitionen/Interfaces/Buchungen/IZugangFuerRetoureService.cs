using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen.Interfaces.Buchungen
{
	/// <summary>
	/// Books stock in for returns; the keys of the booked returns can be read afterwards from the
	/// same instance.
	/// </summary>
	[ServiceContract]
	public interface IZugangFuerRetoureService : IBuchungService<BuchungZugangFuerRetoure>
	{
		[OperationContract]
		IList<int> HoleGebuchteRetourenKeys();
	}
}
