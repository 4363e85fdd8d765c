using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The clock of the services.
	/// </summary>
	public static class DatumsBereitsteller
	{
		public static DateTime Jetzt()
		{
			return DateTime.Now;
		}
	}
}
