/*
 * Maps a supplier's association row, identified by client and supplier key, the same two columns
 * that identify a Lief row.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Association a supplier belongs to (dbo.vere).
	/// </summary>
	public class Vere : AbbildungBasis
	{
		private Byte _vere_mandant;
		private Int32 _vere_key_lief;
		/// <summary>
		/// The association is free text and not part of the key, so changing it keeps the row's
		/// identity.
		/// </summary>
		private String _vere_verein;

		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"vere_mandant", vere_mandant, "vere_key_lief", vere_key_lief});
		}

		public Byte vere_mandant
		{
			get { return _vere_mandant; }
			set { CheckPropertyChanged("vere_mandant", ref _vere_mandant, ref value); }
		}

		public Int32 vere_key_lief
		{
			get { return _vere_key_lief; }
			set { CheckPropertyChanged("vere_key_lief", ref _vere_key_lief, ref value); }
		}

		public String vere_verein
		{
			get { return _vere_verein; }
			set { CheckPropertyChanged("vere_verein", ref _vere_verein, ref value); }
		}
	}
}

