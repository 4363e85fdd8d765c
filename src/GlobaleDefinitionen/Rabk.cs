/*
 * Maps one discount header that consists only of its key (client, type, header key and key_aaus);
 * Rabf lines carry these same four columns plus a position number.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Discount header (dbo.rabk): type, key and variant.
	/// </summary>
	public class Rabk : AbbildungBasis
	{
		private Byte _rabk_mandant;
		private String _rabk_typ;
		private Int32 _rabk_key_rabk;
		/// <summary>
		/// Byte, so key_aaus runs from 0 to 255 for each type and header key.
		/// </summary>
		private Byte _rabk_key_aaus;

		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"rabk_mandant", rabk_mandant, "rabk_typ", rabk_typ, "rabk_key_rabk", rabk_key_rabk, "rabk_key_aaus", rabk_key_aaus});
		}

		public Byte rabk_mandant
		{
			get { return _rabk_mandant; }
			set { CheckPropertyChanged("rabk_mandant", ref _rabk_mandant, ref value); }
		}

		public String rabk_typ
		{
			get { return _rabk_typ; }
			set { CheckPropertyChanged("rabk_typ", ref _rabk_typ, ref value); }
		}

		public Int32 rabk_key_rabk
		{
			get { return _rabk_key_rabk; }
			set { CheckPropertyChanged("rabk_key_rabk", ref _rabk_key_rabk, ref value); }
		}

		public Byte rabk_key_aaus
		{
			get { return _rabk_key_aaus; }
			set { CheckPropertyChanged("rabk_key_aaus", ref _rabk_key_aaus, ref value); }
		}
	}
}
