using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Delivery-note position of a transfer (lsbp): an article size sent from one branch to another,
	/// with the quantity sent and the quantity still open, and the booking correction it comes from.
	/// </summary>
	public class Lsbp : AbbildungBasis
	{
		private String _lsbp_ls_artikel;
		private Byte _lsbp_pos_ref;
		private Int32 _lsbp_key_agru;
		private Byte _lsbp_key_aaus;
		private Int32 _lsbp_key_fili_von;
		private Int32 _lsbp_key_fili_an;
		private Int32 _lsbp_menge;
		private Int32 _lsbp_menge_offen;
		private Int32 _lsbp_bkor_nummer;

		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"lsbp_bkor_nummer", lsbp_bkor_nummer, "lsbp_ls_artikel", lsbp_ls_artikel, "lsbp_pos_ref", lsbp_pos_ref});
		}

		public String lsbp_ls_artikel
		{
			get { return _lsbp_ls_artikel; }
			set { CheckPropertyChanged("lsbp_ls_artikel", ref _lsbp_ls_artikel, ref value); }
		}

		public Byte lsbp_pos_ref
		{
			get { return _lsbp_pos_ref; }
			set { CheckPropertyChanged("lsbp_pos_ref", ref _lsbp_pos_ref, ref value); }
		}

		public Int32 lsbp_key_agru
		{
			get { return _lsbp_key_agru; }
			set { CheckPropertyChanged("lsbp_key_agru", ref _lsbp_key_agru, ref value); }
		}

		public Byte lsbp_key_aaus
		{
			get { return _lsbp_key_aaus; }
			set { CheckPropertyChanged("lsbp_key_aaus", ref _lsbp_key_aaus, ref value); }
		}

		public Int32 lsbp_key_fili_von
		{
			get { return _lsbp_key_fili_von; }
			set { CheckPropertyChanged("lsbp_key_fili_von", ref _lsbp_key_fili_von, ref value); }
		}

		public Int32 lsbp_key_fili_an
		{
			get { return _lsbp_key_fili_an; }
			set { CheckPropertyChanged("lsbp_key_fili_an", ref _lsbp_key_fili_an, ref value); }
		}

		public Int32 lsbp_menge
		{
			get { return _lsbp_menge; }
			set { CheckPropertyChanged("lsbp_menge", ref _lsbp_menge, ref value); }
		}

		public Int32 lsbp_menge_offen
		{
			get { return _lsbp_menge_offen; }
			set { CheckPropertyChanged("lsbp_menge_offen", ref _lsbp_menge_offen, ref value); }
		}

		public Int32 lsbp_bkor_nummer
		{
			get { return _lsbp_bkor_nummer; }
			set { CheckPropertyChanged("lsbp_bkor_nummer", ref _lsbp_bkor_nummer, ref value); }
		}

		/// <summary>
		/// The number of the booking correction's movement the position comes from (not a column of lsbp).
		/// </summary>
		public Int32 BkorBebwNr { get; set; }

		/// <summary>
		/// The booking type of the booking correction the position comes from (not a column of lsbp).
		/// </summary>
		public Byte BkorBuchart { get; set; }
	}
}
