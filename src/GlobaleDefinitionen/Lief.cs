/*
 * Maps one supplier row: the client and the supplier key together form the row's identity, and the
 * markup is ordinary data.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Supplier (dbo.lief) with its sales markup.
	/// </summary>
	public class Lief : AbbildungBasis
	{
		private Byte _lief_mandant;
		private Int32 _lief_key_lief;
		/// <summary>
		/// Nullable, so a supplier may have no markup of its own stored.
		/// </summary>
		private Decimal? _lief_aufs;

		protected override Dictionary<String, Object> _ErmittleID()
		{
			// Example: client 1 and supplier 42 give the pairs lief_mandant=1 and
			// lief_key_lief=42.
			return ErzeugeID(new object[] {"lief_mandant", lief_mandant, "lief_key_lief", lief_key_lief});
		}

		public Byte lief_mandant
		{
			get { return _lief_mandant; }
			set { CheckPropertyChanged("lief_mandant", ref _lief_mandant, ref value); }
		}

		public Int32 lief_key_lief
		{
			get { return _lief_key_lief; }
			set { CheckPropertyChanged("lief_key_lief", ref _lief_key_lief, ref value); }
		}

		public Decimal? lief_aufs
		{
			get { return _lief_aufs; }
			set { CheckPropertyChanged("lief_aufs", ref _lief_aufs, ref value); }
		}
	}
}
