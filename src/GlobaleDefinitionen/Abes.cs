/*
 * Holds one row of dbo.abes, the stock of one article execution size in one branch. Each property
 * keeps its column in a private field and passes every assignment through CheckPropertyChanged
 * with the column name. The five key columns also form the record's identity in _ErmittleID.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Stock record of one article size in one branch (dbo.abes).
	/// </summary>
	public class Abes : AbbildungBasis
	{
		/// <summary>
		/// The four nullable fields (min_best, max_best and two edit dates) can hold null. All
		/// other fields start at 0, false or DateTime.MinValue until set.
		/// </summary>
		private Byte _abes_mandant;
		private Int32 _abes_key_agru;
		private Byte _abes_key_aaus;
		private Int32 _abes_key_fili;
		private Byte _abes_pos_ref;
		private Decimal? _abes_min_best;
		private Decimal _abes_m_bestand;
		private Decimal _abes_m_eingang;
		private Decimal _abes_m_bestellt;
		private Decimal _abes_m_verkauft;
		private Decimal _abes_m_reserviert;
		private Decimal _abes_m_leihgabe;
		private Decimal _abes_m_transfer;
		private Decimal _abes_w_verkauft;
		private Decimal _abes_m_ruecksend;
		private DateTime _abes_editdat;
		private Decimal _abes_m_dispo;
		private Decimal _abes_m_korrektur;
		private Decimal? _abes_max_best;
		private DateTime? _abes_editdat_nos;
		private DateTime? _abes_editdat_bestand;
		private Boolean _nosl_ohne_startvorgang;

		/// <summary>
		/// Passes column names and values in alternating order for the five key columns; quantities
		/// and dates take no part in the identity.
		/// </summary>
		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"abes_mandant", abes_mandant, "abes_key_agru", abes_key_agru, "abes_key_aaus", abes_key_aaus, "abes_key_fili", abes_key_fili, "abes_pos_ref", abes_pos_ref});
		}

		/// <summary>
		/// All setters follow this pattern: CheckPropertyChanged receives the column name, the
		/// backing field and the new value by reference.
		/// </summary>
		public Byte abes_mandant
		{
			get { return _abes_mandant; }
			set { CheckPropertyChanged("abes_mandant", ref _abes_mandant, ref value); }
		}

		public Int32 abes_key_agru
		{
			get { return _abes_key_agru; }
			set { CheckPropertyChanged("abes_key_agru", ref _abes_key_agru, ref value); }
		}

		public Byte abes_key_aaus
		{
			get { return _abes_key_aaus; }
			set { CheckPropertyChanged("abes_key_aaus", ref _abes_key_aaus, ref value); }
		}

		public Int32 abes_key_fili
		{
			get { return _abes_key_fili; }
			set { CheckPropertyChanged("abes_key_fili", ref _abes_key_fili, ref value); }
		}

		public Byte abes_pos_ref
		{
			get { return _abes_pos_ref; }
			set { CheckPropertyChanged("abes_pos_ref", ref _abes_pos_ref, ref value); }
		}

		/// <summary>
		/// Nullable, unlike the quantity fields below, so null and 0 stay distinct.
		/// </summary>
		public Decimal? abes_min_best
		{
			get { return _abes_min_best; }
			set { CheckPropertyChanged("abes_min_best", ref _abes_min_best, ref value); }
		}

		/// <summary>
		/// VerkaufsErfassungMapper reads this column as bestand, and PruefeBuchung compares a sale
		/// against it.
		/// </summary>
		public Decimal abes_m_bestand
		{
			get { return _abes_m_bestand; }
			set { CheckPropertyChanged("abes_m_bestand", ref _abes_m_bestand, ref value); }
		}

		public Decimal abes_m_eingang
		{
			get { return _abes_m_eingang; }
			set { CheckPropertyChanged("abes_m_eingang", ref _abes_m_eingang, ref value); }
		}

		public Decimal abes_m_bestellt
		{
			get { return _abes_m_bestellt; }
			set { CheckPropertyChanged("abes_m_bestellt", ref _abes_m_bestellt, ref value); }
		}

		/// <summary>
		/// Read as umsatz by VerkaufsErfassungMapper, where a return may not take it below zero.
		/// </summary>
		public Decimal abes_m_verkauft
		{
			get { return _abes_m_verkauft; }
			set { CheckPropertyChanged("abes_m_verkauft", ref _abes_m_verkauft, ref value); }
		}

		public Decimal abes_m_reserviert
		{
			get { return _abes_m_reserviert; }
			set { CheckPropertyChanged("abes_m_reserviert", ref _abes_m_reserviert, ref value); }
		}

		public Decimal abes_m_leihgabe
		{
			get { return _abes_m_leihgabe; }
			set { CheckPropertyChanged("abes_m_leihgabe", ref _abes_m_leihgabe, ref value); }
		}

		public Decimal abes_m_transfer
		{
			get { return _abes_m_transfer; }
			set { CheckPropertyChanged("abes_m_transfer", ref _abes_m_transfer, ref value); }
		}

		public Decimal abes_w_verkauft
		{
			get { return _abes_w_verkauft; }
			set { CheckPropertyChanged("abes_w_verkauft", ref _abes_w_verkauft, ref value); }
		}

		public Decimal abes_m_ruecksend
		{
			get { return _abes_m_ruecksend; }
			set { CheckPropertyChanged("abes_m_ruecksend", ref _abes_m_ruecksend, ref value); }
		}

		/// <summary>
		/// abes_editdat is not nullable; abes_editdat_nos and abes_editdat_bestand below are.
		/// </summary>
		public DateTime abes_editdat
		{
			get { return _abes_editdat; }
			set { CheckPropertyChanged("abes_editdat", ref _abes_editdat, ref value); }
		}

		/// <summary>
		/// Read as dispo by VerkaufsErfassungMapper.
		/// </summary>
		public Decimal abes_m_dispo
		{
			get { return _abes_m_dispo; }
			set { CheckPropertyChanged("abes_m_dispo", ref _abes_m_dispo, ref value); }
		}

		public Decimal abes_m_korrektur
		{
			get { return _abes_m_korrektur; }
			set { CheckPropertyChanged("abes_m_korrektur", ref _abes_m_korrektur, ref value); }
		}

		public Decimal? abes_max_best
		{
			get { return _abes_max_best; }
			set { CheckPropertyChanged("abes_max_best", ref _abes_max_best, ref value); }
		}

		public DateTime? abes_editdat_nos
		{
			get { return _abes_editdat_nos; }
			set { CheckPropertyChanged("abes_editdat_nos", ref _abes_editdat_nos, ref value); }
		}

		public DateTime? abes_editdat_bestand
		{
			get { return _abes_editdat_bestand; }
			set { CheckPropertyChanged("abes_editdat_bestand", ref _abes_editdat_bestand, ref value); }
		}

		/// <summary>
		/// The only property not prefixed abes_; like the others it is not part of the identity.
		/// </summary>
		public Boolean nosl_ohne_startvorgang
		{
			get { return _nosl_ohne_startvorgang; }
			set { CheckPropertyChanged("nosl_ohne_startvorgang", ref _nosl_ohne_startvorgang, ref value); }
		}
	}
}

