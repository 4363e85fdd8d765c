/*
 * Maps the client-settings row; the client number alone identifies it.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Client settings (dbo.mans): the client's sales markup.
	/// </summary>
	public class Mans : AbbildungBasis
	{
		private Byte _mans_mandant;
		/// <summary>
		/// Nullable, so a client may have no markup stored.
		/// </summary>
		private Decimal? _mans_aufs;

		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"mans_mandant", mans_mandant});
		}

		public Byte mans_mandant
		{
			get { return _mans_mandant; }
			set { CheckPropertyChanged("mans_mandant", ref _mans_mandant, ref value); }
		}

		public Decimal? mans_aufs
		{
			get { return _mans_aufs; }
			set { CheckPropertyChanged("mans_aufs", ref _mans_aufs, ref value); }
		}
	}
}
