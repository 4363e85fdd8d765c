/*
 * Maps one free discount line: the four columns that identify a Rabk header (client, type, header
 * key, key_aaus) plus a position number identify it, so one header can own many lines. The active
 * flag, label, additive flag and rate are plain data.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Free discount line of a discount header (dbo.rabf).
	/// </summary>
	public class Rabf : AbbildungBasis
	{
		private Byte _rabf_mandant;
		private String _rabf_typ;
		private Int32 _rabf_key_rabk;
		private Byte _rabf_key_aaus;
		private Byte _rabf_posnr;
		private Boolean _rabf_aktiv;
		private String _rabf_bez;
		private Boolean _rabf_additiv;
		/// <summary>
		/// Not nullable: a new line has a rate of 0, with the active and additive flags false until
		/// they are set.
		/// </summary>
		private Decimal _rabf_rabatt;

		protected override Dictionary<String, Object> _ErmittleID()
		{
			// The array alternates column names and values: client 1, type R, header 5, key_aaus 0
			// and position 3 yield rabf_mandant=1, rabf_typ=R, rabf_key_rabk=5, rabf_key_aaus=0
			// and rabf_posnr=3.
			return ErzeugeID(new object[] {"rabf_mandant", rabf_mandant, "rabf_typ", rabf_typ, "rabf_key_rabk", rabf_key_rabk, "rabf_key_aaus", rabf_key_aaus, "rabf_posnr", rabf_posnr});
		}

		public Byte rabf_mandant
		{
			get { return _rabf_mandant; }
			set { CheckPropertyChanged("rabf_mandant", ref _rabf_mandant, ref value); }
		}

		public String rabf_typ
		{
			get { return _rabf_typ; }
			set { CheckPropertyChanged("rabf_typ", ref _rabf_typ, ref value); }
		}

		public Int32 rabf_key_rabk
		{
			get { return _rabf_key_rabk; }
			set { CheckPropertyChanged("rabf_key_rabk", ref _rabf_key_rabk, ref value); }
		}

		public Byte rabf_key_aaus
		{
			get { return _rabf_key_aaus; }
			set { CheckPropertyChanged("rabf_key_aaus", ref _rabf_key_aaus, ref value); }
		}

		public Byte rabf_posnr
		{
			get { return _rabf_posnr; }
			set { CheckPropertyChanged("rabf_posnr", ref _rabf_posnr, ref value); }
		}

		public Boolean rabf_aktiv
		{
			get { return _rabf_aktiv; }
			set { CheckPropertyChanged("rabf_aktiv", ref _rabf_aktiv, ref value); }
		}

		public String rabf_bez
		{
			get { return _rabf_bez; }
			set { CheckPropertyChanged("rabf_bez", ref _rabf_bez, ref value); }
		}

		public Boolean rabf_additiv
		{
			get { return _rabf_additiv; }
			set { CheckPropertyChanged("rabf_additiv", ref _rabf_additiv, ref value); }
		}

		public Decimal rabf_rabatt
		{
			get { return _rabf_rabatt; }
			set { CheckPropertyChanged("rabf_rabatt", ref _rabf_rabatt, ref value); }
		}
	}
}
