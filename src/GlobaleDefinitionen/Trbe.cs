/*
 * Maps one transfer stock row: seven columns identify it (client, t_bkor number, key_agru,
 * key_aaus, pos_ref and the sending and receiving branch keys), while the quantity and booking
 * date are plain data.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Transfer stock of an article size on its way from one branch to another (dbo.trbe).
	/// </summary>
	public class Trbe : AbbildungBasis
	{
		private Byte _trbe_mandant;
		private Int32 _trbe_t_bkor_nummer;
		private Int32 _trbe_key_agru;
		private Byte _trbe_key_aaus;
		private Byte _trbe_pos_ref;
		/// <summary>
		/// Both branch keys belong to the key, so moves in opposite directions between the same two
		/// branches are separate rows.
		/// </summary>
		private Int32 _trbe_key_fili_von;
		private Int32 _trbe_key_fili_an;
		/// <summary>
		/// Not nullable: a quantity that was never set reads as 0, and a booking date that was
		/// never set reads as DateTime.MinValue.
		/// </summary>
		private Decimal _trbe_menge;
		private DateTime _trbe_buchdatum;

		protected override Dictionary<String, Object> _ErmittleID()
		{
			// Because the t_bkor number is part of the key, two bookings numbered 100 and 101 with
			// the same key_agru, key_aaus, pos_ref and branches are two distinct rows.
			return ErzeugeID(new object[] {"trbe_mandant", trbe_mandant, "trbe_t_bkor_nummer", trbe_t_bkor_nummer, "trbe_key_agru", trbe_key_agru, "trbe_key_aaus", trbe_key_aaus, "trbe_pos_ref", trbe_pos_ref, "trbe_key_fili_von", trbe_key_fili_von, "trbe_key_fili_an", trbe_key_fili_an});
		}

		public Byte trbe_mandant
		{
			get { return _trbe_mandant; }
			set { CheckPropertyChanged("trbe_mandant", ref _trbe_mandant, ref value); }
		}

		public Int32 trbe_t_bkor_nummer
		{
			get { return _trbe_t_bkor_nummer; }
			set { CheckPropertyChanged("trbe_t_bkor_nummer", ref _trbe_t_bkor_nummer, ref value); }
		}

		public Int32 trbe_key_agru
		{
			get { return _trbe_key_agru; }
			set { CheckPropertyChanged("trbe_key_agru", ref _trbe_key_agru, ref value); }
		}

		public Byte trbe_key_aaus
		{
			get { return _trbe_key_aaus; }
			set { CheckPropertyChanged("trbe_key_aaus", ref _trbe_key_aaus, ref value); }
		}

		public Byte trbe_pos_ref
		{
			get { return _trbe_pos_ref; }
			set { CheckPropertyChanged("trbe_pos_ref", ref _trbe_pos_ref, ref value); }
		}

		public Int32 trbe_key_fili_von
		{
			get { return _trbe_key_fili_von; }
			set { CheckPropertyChanged("trbe_key_fili_von", ref _trbe_key_fili_von, ref value); }
		}

		public Int32 trbe_key_fili_an
		{
			get { return _trbe_key_fili_an; }
			set { CheckPropertyChanged("trbe_key_fili_an", ref _trbe_key_fili_an, ref value); }
		}

		public Decimal trbe_menge
		{
			get { return _trbe_menge; }
			set { CheckPropertyChanged("trbe_menge", ref _trbe_menge, ref value); }
		}

		public DateTime trbe_buchdatum
		{
			get { return _trbe_buchdatum; }
			set { CheckPropertyChanged("trbe_buchdatum", ref _trbe_buchdatum, ref value); }
		}
	}
}

