using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Gives new Guids; replaceable where a known value is needed.
	/// </summary>
	public interface IGuidErzeuger
	{
		Guid ErzeugeGuid();
	}
}
