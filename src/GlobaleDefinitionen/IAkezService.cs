using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The assignment service: groups purchase conditions under one assignment key.
	/// </summary>
	[ServiceContract]
	public interface IAkezService : IBasisService<Akez>
	{
		/// <summary>
		/// Finds the assignment of exactly these conditions or creates a new one; its key comes
		/// back in EingefuegterSchluessel ("0" for no conditions).
		/// </summary>
		[OperationContract]
		FehlerObjekt ErstelleZuordnungenFuerKonditionen(ServerParameter serverParameter, IList<Akek> konditionen);
	}
}
