using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Dates of the services' clock.
	/// </summary>
	public static class DatumsHelper
	{
		/// <summary>
		/// Now, with the time of day.
		/// </summary>
		public static DateTime Jetzt()
		{
			return DatumsBereitsteller.Jetzt();
		}

		/// <summary>
		/// Today, without the time of day.
		/// </summary>
		public static DateTime JetztOhneUhrzeit()
		{
			return DatumsBereitsteller.Jetzt().Date;
		}
	}
}
