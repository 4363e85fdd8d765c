/*
 * Represents one calculation rule per supplier and upper purchase-price bound, with every setter
 * going through CheckPropertyChanged and the ID built from mandant, key_lief and bis_ek.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Sales-price calculation rule of a supplier (dbo.akvk): the markup up to a purchase price.
	/// </summary>
	public class Akvk : AbbildungBasis
	{
		private Byte _akvk_mandant;
		private Int32 _akvk_key_lief;
		private String _akvk_warengrp;
		private Decimal _akvk_bis_ek;
		private Decimal _akvk_kalkulation;
		private Decimal? _akvk_multiplikator;
		private Decimal? _akvk_zugabe;

		/// <summary>
		/// akvk_warengrp is not among the ID pairs, so rules that differ only in akvk_warengrp give
		/// identical pairs; akvk_bis_ek enters the ID as a Decimal value.
		/// </summary>
		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"akvk_mandant", akvk_mandant, "akvk_key_lief", akvk_key_lief, "akvk_bis_ek", akvk_bis_ek});
		}

		public Byte akvk_mandant
		{
			get { return _akvk_mandant; }
			set { CheckPropertyChanged("akvk_mandant", ref _akvk_mandant, ref value); }
		}

		public Int32 akvk_key_lief
		{
			get { return _akvk_key_lief; }
			set { CheckPropertyChanged("akvk_key_lief", ref _akvk_key_lief, ref value); }
		}

		public String akvk_warengrp
		{
			get { return _akvk_warengrp; }
			set { CheckPropertyChanged("akvk_warengrp", ref _akvk_warengrp, ref value); }
		}

		public Decimal akvk_bis_ek
		{
			get { return _akvk_bis_ek; }
			set { CheckPropertyChanged("akvk_bis_ek", ref _akvk_bis_ek, ref value); }
		}

		public Decimal akvk_kalkulation
		{
			get { return _akvk_kalkulation; }
			set { CheckPropertyChanged("akvk_kalkulation", ref _akvk_kalkulation, ref value); }
		}

		/// <summary>
		/// akvk_multiplikator and akvk_zugabe are nullable while akvk_kalkulation is not, so a rule
		/// can carry a calculation value with neither of the other two set.
		/// </summary>
		public Decimal? akvk_multiplikator
		{
			get { return _akvk_multiplikator; }
			set { CheckPropertyChanged("akvk_multiplikator", ref _akvk_multiplikator, ref value); }
		}

		public Decimal? akvk_zugabe
		{
			get { return _akvk_zugabe; }
			set { CheckPropertyChanged("akvk_zugabe", ref _akvk_zugabe, ref value); }
		}
	}
}
