using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Creates a FEDAS product group from its code, its reference group and an origin.
	/// </summary>
	public interface IBuchungSwrErzeugeFedasGg : IBuchung
	{
		string FedasGg { get; }

		string FedasRefGg { get; }

		string Herkunft { get; }
	}
}
