/*
 * Links an assignment key to one purchase condition through akez_key_akek, with every setter
 * routed through CheckPropertyChanged.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Assignment of purchase conditions to a key (dbo.akez).
	/// </summary>
	public class Akez : AbbildungBasis
	{
		private Byte _akez_mandant;
		private Int32 _akez_key_akez;
		private Int32 _akez_key_akek;
		private Int32 _akez_version;

		/// <summary>
		/// The ID is mandant plus key_akez; akez_key_akek and akez_version are left out, so
		/// pointing the record at another condition keeps the same ID pairs.
		/// </summary>
		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"akez_mandant", akez_mandant, "akez_key_akez", akez_key_akez});
		}

		public Byte akez_mandant
		{
			get { return _akez_mandant; }
			set { CheckPropertyChanged("akez_mandant", ref _akez_mandant, ref value); }
		}

		public Int32 akez_key_akez
		{
			get { return _akez_key_akez; }
			set { CheckPropertyChanged("akez_key_akez", ref _akez_key_akez, ref value); }
		}

		public Int32 akez_key_akek
		{
			get { return _akez_key_akek; }
			set { CheckPropertyChanged("akez_key_akek", ref _akez_key_akek, ref value); }
		}

		/// <summary>
		/// Like akek_version in Akek, a non-nullable Int32 kept outside the ID.
		/// </summary>
		public Int32 akez_version
		{
			get { return _akez_version; }
			set { CheckPropertyChanged("akez_version", ref _akez_version, ref value); }
		}
	}
}

