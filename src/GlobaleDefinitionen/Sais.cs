using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// A season (dbo.sais).
	/// </summary>
	public class Sais
	{
		public short? sais_key_saison { get; set; }
	}
}

