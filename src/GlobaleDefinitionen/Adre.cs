/*
 * Maps a supplier address record onto AbbildungBasis: every setter hands its column name, backing
 * field and new value to CheckPropertyChanged, and _ErmittleID builds the record's identity from
 * all four fields.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Address of a supplier (dbo.adre).
	/// </summary>
	public class Adre : AbbildungBasis
	{
		private Byte _adre_mandant;
		private Int32 _adre_key_adre;
		private Byte _adre_typ;
		private Byte _adre_ansart;

		/// <summary>
		/// Passes name/value pairs in the order mandant, typ, key_adre, ansart, which differs from
		/// the field order; every field of the class belongs to this key.
		/// </summary>
		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"adre_mandant", adre_mandant, "adre_typ", adre_typ, "adre_key_adre", adre_key_adre, "adre_ansart", adre_ansart});
		}

		public Byte adre_mandant
		{
			get { return _adre_mandant; }
			set { CheckPropertyChanged("adre_mandant", ref _adre_mandant, ref value); }
		}

		public Int32 adre_key_adre
		{
			get { return _adre_key_adre; }
			set { CheckPropertyChanged("adre_key_adre", ref _adre_key_adre, ref value); }
		}

		public Byte adre_typ
		{
			get { return _adre_typ; }
			set { CheckPropertyChanged("adre_typ", ref _adre_typ, ref value); }
		}

		public Byte adre_ansart
		{
			get { return _adre_ansart; }
			set { CheckPropertyChanged("adre_ansart", ref _adre_ansart, ref value); }
		}
	}
}

