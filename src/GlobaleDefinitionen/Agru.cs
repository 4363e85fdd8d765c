/*
 * Holds an article record whose setters all go through CheckPropertyChanged with the column name,
 * and whose identity for _ErmittleID is agru_mandant plus agru_key_agru.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Base data of an article (dbo.agru): its supplier, wholesaler and product group.
	/// </summary>
	public class Agru : AbbildungBasis
	{
		private Byte _agru_mandant;
		private Int32 _agru_key_agru;
		private Int32 _agru_key_lief;
		private Int32 _agru_key_lief_gh;
		private String _agru_warengrp;

		/// <summary>
		/// Only agru_mandant and agru_key_agru go into the ID, so changing the supplier keys or
		/// agru_warengrp leaves the pairs passed to ErzeugeID unchanged.
		/// </summary>
		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"agru_mandant", agru_mandant, "agru_key_agru", agru_key_agru});
		}

		public Byte agru_mandant
		{
			get { return _agru_mandant; }
			set { CheckPropertyChanged("agru_mandant", ref _agru_mandant, ref value); }
		}

		public Int32 agru_key_agru
		{
			get { return _agru_key_agru; }
			set { CheckPropertyChanged("agru_key_agru", ref _agru_key_agru, ref value); }
		}

		public Int32 agru_key_lief
		{
			get { return _agru_key_lief; }
			set { CheckPropertyChanged("agru_key_lief", ref _agru_key_lief, ref value); }
		}

		public Int32 agru_key_lief_gh
		{
			get { return _agru_key_lief_gh; }
			set { CheckPropertyChanged("agru_key_lief_gh", ref _agru_key_lief_gh, ref value); }
		}

		/// <summary>
		/// A reference type, so unlike the Int32 keys it can be null until set; the setter forwards
		/// a null to CheckPropertyChanged like any other value.
		/// </summary>
		public String agru_warengrp
		{
			get { return _agru_warengrp; }
			set { CheckPropertyChanged("agru_warengrp", ref _agru_warengrp, ref value); }
		}
	}
}
