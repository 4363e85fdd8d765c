using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Distribution record (dbo.vert): the target branches as a list of branch keys, or a text entered by
	/// hand that names the branches per size.
	/// </summary>
	public class Vert : AbbildungBasis
	{
		private Byte _vert_mandant;
		private Int32 _vert_key_vert;
		private String _vert_bez;
		private Boolean _vert_manuelle_eingabe;
		private String _vert_filialkeys;

		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"vert_mandant", vert_mandant, "vert_key_vert", vert_key_vert});
		}

		public Byte vert_mandant
		{
			get { return _vert_mandant; }
			set { CheckPropertyChanged("vert_mandant", ref _vert_mandant, ref value); }
		}

		public Int32 vert_key_vert
		{
			get { return _vert_key_vert; }
			set { CheckPropertyChanged("vert_key_vert", ref _vert_key_vert, ref value); }
		}

		public String vert_bez
		{
			get { return _vert_bez; }
			set { CheckPropertyChanged("vert_bez", ref _vert_bez, ref value); }
		}

		public Boolean vert_manuelle_eingabe
		{
			get { return _vert_manuelle_eingabe; }
			set { CheckPropertyChanged("vert_manuelle_eingabe", ref _vert_manuelle_eingabe, ref value); }
		}

		public String vert_filialkeys
		{
			get { return _vert_filialkeys; }
			set { CheckPropertyChanged("vert_filialkeys", ref _vert_filialkeys, ref value); }
		}
	}
}
