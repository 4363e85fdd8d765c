/*
 * Stores a dated purchase price per article, size entry and position, with setters routed through
 * CheckPropertyChanged. _ErmittleID combines mandant, key_agru, key_aaus, pos_ref and the start
 * date arek_ab, so each start date for the same size is a separate record.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Purchase price of an article size from a date on (dbo.arek).
	/// </summary>
	public class Arek : AbbildungBasis
	{
		private Byte _arek_mandant;
		private Int32 _arek_key_agru;
		/// <summary>
		/// Byte, so arek_key_aaus and arek_pos_ref below hold only values from 0 to 255.
		/// </summary>
		private Byte _arek_key_aaus;
		private Byte _arek_pos_ref;
		private DateTime _arek_ab;
		private String _arek_ek_waer;
		private Decimal? _arek_ek_lief;
		private Decimal? _arek_kurs;
		private Decimal? _arek_brutto;
		private Decimal? _arek_netto;
		private Boolean? _arek_aktiv;
		private Int16 _arek_editor;
		private DateTime _arek_editdat;
		private Decimal _arek_kosten;
		private Decimal _arek_rabatt;
		private Int32? _arek_key_prak;

		/// <summary>
		/// arek_ab is the last pair and is passed as the full DateTime, time part included; the
		/// prices, arek_ek_waer and the editor fields never affect the ID.
		/// </summary>
		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"arek_mandant", arek_mandant, "arek_key_agru", arek_key_agru, "arek_key_aaus", arek_key_aaus, "arek_pos_ref", arek_pos_ref, "arek_ab", arek_ab});
		}

		public Byte arek_mandant
		{
			get { return _arek_mandant; }
			set { CheckPropertyChanged("arek_mandant", ref _arek_mandant, ref value); }
		}

		public Int32 arek_key_agru
		{
			get { return _arek_key_agru; }
			set { CheckPropertyChanged("arek_key_agru", ref _arek_key_agru, ref value); }
		}

		public Byte arek_key_aaus
		{
			get { return _arek_key_aaus; }
			set { CheckPropertyChanged("arek_key_aaus", ref _arek_key_aaus, ref value); }
		}

		public Byte arek_pos_ref
		{
			get { return _arek_pos_ref; }
			set { CheckPropertyChanged("arek_pos_ref", ref _arek_pos_ref, ref value); }
		}

		public DateTime arek_ab
		{
			get { return _arek_ab; }
			set { CheckPropertyChanged("arek_ab", ref _arek_ab, ref value); }
		}

		/// <summary>
		/// Nullable string; the four Decimal? fields after it are nullable too, so each of them can
		/// be null independently of the others.
		/// </summary>
		public String arek_ek_waer
		{
			get { return _arek_ek_waer; }
			set { CheckPropertyChanged("arek_ek_waer", ref _arek_ek_waer, ref value); }
		}

		public Decimal? arek_ek_lief
		{
			get { return _arek_ek_lief; }
			set { CheckPropertyChanged("arek_ek_lief", ref _arek_ek_lief, ref value); }
		}

		public Decimal? arek_kurs
		{
			get { return _arek_kurs; }
			set { CheckPropertyChanged("arek_kurs", ref _arek_kurs, ref value); }
		}

		public Decimal? arek_brutto
		{
			get { return _arek_brutto; }
			set { CheckPropertyChanged("arek_brutto", ref _arek_brutto, ref value); }
		}

		public Decimal? arek_netto
		{
			get { return _arek_netto; }
			set { CheckPropertyChanged("arek_netto", ref _arek_netto, ref value); }
		}

		/// <summary>
		/// Three-state, true, false or null, unlike the non-nullable Boolean fields in Akek.
		/// </summary>
		public Boolean? arek_aktiv
		{
			get { return _arek_aktiv; }
			set { CheckPropertyChanged("arek_aktiv", ref _arek_aktiv, ref value); }
		}

		public Int16 arek_editor
		{
			get { return _arek_editor; }
			set { CheckPropertyChanged("arek_editor", ref _arek_editor, ref value); }
		}

		/// <summary>
		/// Non-nullable DateTime, so DateTime.MinValue until assigned.
		/// </summary>
		public DateTime arek_editdat
		{
			get { return _arek_editdat; }
			set { CheckPropertyChanged("arek_editdat", ref _arek_editdat, ref value); }
		}

		/// <summary>
		/// arek_kosten and arek_rabatt are plain Decimals, so an unset instance holds 0 for both
		/// rather than null.
		/// </summary>
		public Decimal arek_kosten
		{
			get { return _arek_kosten; }
			set { CheckPropertyChanged("arek_kosten", ref _arek_kosten, ref value); }
		}

		public Decimal arek_rabatt
		{
			get { return _arek_rabatt; }
			set { CheckPropertyChanged("arek_rabatt", ref _arek_rabatt, ref value); }
		}

		/// <summary>
		/// Nullable key, outside the ID.
		/// </summary>
		public Int32? arek_key_prak
		{
			get { return _arek_key_prak; }
			set { CheckPropertyChanged("arek_key_prak", ref _arek_key_prak, ref value); }
		}
	}
}

