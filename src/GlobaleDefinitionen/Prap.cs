/*
 * Maps one discount position: client, price discount key and position number identify it, while
 * the active flag, label, additive flag and rate are plain data.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Discount position of a price discount key (dbo.prap), to which the purchase prices point (arek_key_prak).
	/// </summary>
	public class Prap : AbbildungBasis
	{
		private Byte _prap_mandant;
		private Int32 _prap_key_prak;
		/// <summary>
		/// Byte, so one price discount key can hold positions 0 to 255.
		/// </summary>
		private Byte _prap_posnr;
		private Boolean _prap_aktiv;
		private String _prap_bez;
		private Boolean _prap_additiv;
		/// <summary>
		/// Not nullable: a new object starts with a rate of 0 and with the active and additive
		/// flags false until they are set.
		/// </summary>
		private Decimal _prap_rabatt;

		protected override Dictionary<String, Object> _ErmittleID()
		{
			// Example: client 1, key 7 and position 2 give the pairs prap_mandant=1,
			// prap_key_prak=7 and prap_posnr=2.
			return ErzeugeID(new object[] {"prap_mandant", prap_mandant, "prap_key_prak", prap_key_prak, "prap_posnr", prap_posnr});
		}

		public Byte prap_mandant
		{
			get { return _prap_mandant; }
			set { CheckPropertyChanged("prap_mandant", ref _prap_mandant, ref value); }
		}

		public Int32 prap_key_prak
		{
			get { return _prap_key_prak; }
			set { CheckPropertyChanged("prap_key_prak", ref _prap_key_prak, ref value); }
		}

		public Byte prap_posnr
		{
			get { return _prap_posnr; }
			set { CheckPropertyChanged("prap_posnr", ref _prap_posnr, ref value); }
		}

		public Boolean prap_aktiv
		{
			get { return _prap_aktiv; }
			set { CheckPropertyChanged("prap_aktiv", ref _prap_aktiv, ref value); }
		}

		public String prap_bez
		{
			get { return _prap_bez; }
			set { CheckPropertyChanged("prap_bez", ref _prap_bez, ref value); }
		}

		public Boolean prap_additiv
		{
			get { return _prap_additiv; }
			set { CheckPropertyChanged("prap_additiv", ref _prap_additiv, ref value); }
		}

		public Decimal prap_rabatt
		{
			get { return _prap_rabatt; }
			set { CheckPropertyChanged("prap_rabatt", ref _prap_rabatt, ref value); }
		}
	}
}
