/*
 * Maps one goods-movement row of a distribution, identified only by client, PC name and reference
 * text; branches, key_agru, key_aaus, pos_ref, quantity, booking date, status, result flag, person
 * and the two booking numbers are plain data, most of them nullable.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Goods-movement row of a distribution (dbo.wabe).
	/// </summary>
	public class Wabe : AbbildungBasis
	{
		/// <summary>
		/// Although it is declared first, the PC name is the second key column; the key order is
		/// client, PC name, reference.
		/// </summary>
		private String _wabe_pcname;
		private String _wabe_referenz;
		private Byte _wabe_mandant;
		private Int32 _wabe_von_key_fili;
		private Int32 _wabe_an_key_fili;
		/// <summary>
		/// Nullable, unlike pos_ref and the two branch keys, so a row can exist without key_agru or
		/// key_aaus being set.
		/// </summary>
		private Int32? _wabe_key_agru;
		private Byte? _wabe_key_aaus;
		private Byte _wabe_pos_ref;
		private Decimal? _wabe_menge;
		private DateTime? _wabe_budat;
		/// <summary>
		/// A nullable decimal, not an integer, so it is compared as a decimal and must be checked
		/// for null.
		/// </summary>
		private Decimal? _wabe_status;
		/// <summary>
		/// Has three states: true, false or null.
		/// </summary>
		private Boolean? _wabe_buchung_ok;
		private Int32? _wabe_key_pers;
		private Int32? _wabe_bebw_nummer;
		private Int32? _wabe_bkor_nummer;

		protected override Dictionary<String, Object> _ErmittleID()
		{
			// Example: client 1, PC name KASSE01 and reference 4711 give the pairs wabe_mandant=1,
			// wabe_pcname=KASSE01 and wabe_referenz=4711; two rows that differ only in branch or
			// article keys but share these three values have the same identity.
			return ErzeugeID(new object[] {"wabe_mandant", wabe_mandant, "wabe_pcname", wabe_pcname, "wabe_referenz", wabe_referenz});
		}

		public String wabe_pcname
		{
			get { return _wabe_pcname; }
			set { CheckPropertyChanged("wabe_pcname", ref _wabe_pcname, ref value); }
		}

		public String wabe_referenz
		{
			get { return _wabe_referenz; }
			set { CheckPropertyChanged("wabe_referenz", ref _wabe_referenz, ref value); }
		}

		public Byte wabe_mandant
		{
			get { return _wabe_mandant; }
			set { CheckPropertyChanged("wabe_mandant", ref _wabe_mandant, ref value); }
		}

		public Int32 wabe_von_key_fili
		{
			get { return _wabe_von_key_fili; }
			set { CheckPropertyChanged("wabe_von_key_fili", ref _wabe_von_key_fili, ref value); }
		}

		public Int32 wabe_an_key_fili
		{
			get { return _wabe_an_key_fili; }
			set { CheckPropertyChanged("wabe_an_key_fili", ref _wabe_an_key_fili, ref value); }
		}

		public Int32? wabe_key_agru
		{
			get { return _wabe_key_agru; }
			set { CheckPropertyChanged("wabe_key_agru", ref _wabe_key_agru, ref value); }
		}

		public Byte? wabe_key_aaus
		{
			get { return _wabe_key_aaus; }
			set { CheckPropertyChanged("wabe_key_aaus", ref _wabe_key_aaus, ref value); }
		}

		public Byte wabe_pos_ref
		{
			get { return _wabe_pos_ref; }
			set { CheckPropertyChanged("wabe_pos_ref", ref _wabe_pos_ref, ref value); }
		}

		public Decimal? wabe_menge
		{
			get { return _wabe_menge; }
			set { CheckPropertyChanged("wabe_menge", ref _wabe_menge, ref value); }
		}

		public DateTime? wabe_budat
		{
			get { return _wabe_budat; }
			set { CheckPropertyChanged("wabe_budat", ref _wabe_budat, ref value); }
		}

		public Decimal? wabe_status
		{
			get { return _wabe_status; }
			set { CheckPropertyChanged("wabe_status", ref _wabe_status, ref value); }
		}

		public Boolean? wabe_buchung_ok
		{
			get { return _wabe_buchung_ok; }
			set { CheckPropertyChanged("wabe_buchung_ok", ref _wabe_buchung_ok, ref value); }
		}

		public Int32? wabe_key_pers
		{
			get { return _wabe_key_pers; }
			set { CheckPropertyChanged("wabe_key_pers", ref _wabe_key_pers, ref value); }
		}

		public Int32? wabe_bebw_nummer
		{
			get { return _wabe_bebw_nummer; }
			set { CheckPropertyChanged("wabe_bebw_nummer", ref _wabe_bebw_nummer, ref value); }
		}

		public Int32? wabe_bkor_nummer
		{
			get { return _wabe_bkor_nummer; }
			set { CheckPropertyChanged("wabe_bkor_nummer", ref _wabe_bkor_nummer, ref value); }
		}
	}
}

