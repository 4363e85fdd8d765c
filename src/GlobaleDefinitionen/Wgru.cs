/*
 * Maps one product group row, identified by client and group code; the markup is its only data and
 * may be null.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Product group (dbo.wgru) with its sales markup.
	/// </summary>
	public class Wgru : AbbildungBasis
	{
		private Byte _wgru_mandant;
		private String _wgru_warengrp;
		private Decimal? _wgru_aufs;

		protected override Dictionary<String, Object> _ErmittleID()
		{
			// Example: client 1 and group 100 give the pairs wgru_mandant=1 and wgru_warengrp=100,
			// with the code kept as text.
			return ErzeugeID(new object[] {"wgru_mandant", wgru_mandant, "wgru_warengrp", wgru_warengrp});
		}

		public Byte wgru_mandant
		{
			get { return _wgru_mandant; }
			set { CheckPropertyChanged("wgru_mandant", ref _wgru_mandant, ref value); }
		}

		public String wgru_warengrp
		{
			get { return _wgru_warengrp; }
			set { CheckPropertyChanged("wgru_warengrp", ref _wgru_warengrp, ref value); }
		}

		public Decimal? wgru_aufs
		{
			get { return _wgru_aufs; }
			set { CheckPropertyChanged("wgru_aufs", ref _wgru_aufs, ref value); }
		}
	}
}
