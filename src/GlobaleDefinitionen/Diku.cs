using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// A customer order for an article size on an order line (dbo.diku): the goods receipt prints a
	/// label for the customer from it.
	/// </summary>
	public class Diku : AbbildungBasis
	{
		private Int32 _diku_key_fili;
		private Byte _diku_pos_ref;
		private Decimal _diku_menge;
		private Int32? _diku_key_kund;

		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"diku_key_fili", diku_key_fili, "diku_pos_ref", diku_pos_ref, "diku_key_kund", diku_key_kund});
		}

		public Int32 diku_key_fili
		{
			get { return _diku_key_fili; }
			set { CheckPropertyChanged("diku_key_fili", ref _diku_key_fili, ref value); }
		}

		public Byte diku_pos_ref
		{
			get { return _diku_pos_ref; }
			set { CheckPropertyChanged("diku_pos_ref", ref _diku_pos_ref, ref value); }
		}

		public Decimal diku_menge
		{
			get { return _diku_menge; }
			set { CheckPropertyChanged("diku_menge", ref _diku_menge, ref value); }
		}

		public Int32? diku_key_kund
		{
			get { return _diku_key_kund; }
			set { CheckPropertyChanged("diku_key_kund", ref _diku_key_kund, ref value); }
		}
	}
}
