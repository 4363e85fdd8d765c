/*
 * Holds one quantity row of an order line, with setters that all pass the property name, field and
 * value to CheckPropertyChanged. The ID takes seven pairs, so a row is told apart by order,
 * running number, article, size entry, branch and position as well as mandant. Besides quantities
 * it carries its own price, group and status values. AnzahlDerFilialenImAuftrag goes through the
 * same setter path although it is not an ID part.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Ordered quantity of one order line per branch and size (dbo.bpag).
	/// </summary>
	public class Bpag : AbbildungBasis
	{
		/// <summary>
		/// The fields are declared with pos_ref, key_fili, lfd_nr and key_aaus first, but
		/// declaration order has no effect on the order of the ID pairs.
		/// </summary>
		private Byte _bpag_pos_ref;
		private Int32 _bpag_key_fili;
		/// <summary>
		/// Int16, the only key here of that type, so bpag_lfd_nr ranges from -32768 to 32767.
		/// </summary>
		private Int16 _bpag_lfd_nr;
		private Byte _bpag_key_aaus;
		private Byte _bpag_mandant;
		private Int32 _bpag_key_agru;
		private Int32 _bpag_bestnr;
		/// <summary>
		/// Non-nullable DateTime, so DateTime.MinValue until assigned.
		/// </summary>
		private DateTime _bpag_liefzeit;
		private Decimal _bpag_ek;
		/// <summary>
		/// bpag_menge is a plain Decimal while bpag_eing_menge and bpag_verk_menge are nullable, so
		/// an unset ordered quantity reads 0 but the other two read null.
		/// </summary>
		private Decimal _bpag_menge;
		/// <summary>
		/// Same Byte type as bkop_statuswe on the header; each row holds its own value.
		/// </summary>
		private Byte _bpag_statuswe;
		private Decimal? _bpag_eing_menge;
		private Decimal? _bpag_verk_menge;
		/// <summary>
		/// bpag_warengrp and bpag_farbe are nullable strings held on the row itself.
		/// </summary>
		private String _bpag_warengrp;
		private String _bpag_farbe;
		/// <summary>
		/// bpag_key_herst, bpag_key_prak and bpag_key_vert are nullable Int32 keys, and none of
		/// them is in the ID.
		/// </summary>
		private Int32? _bpag_key_herst;
		/// <summary>
		/// bpag_ek, bpag_ek_brutto, bpag_ek_lief and bpag_ek_kosten are separate plain Decimals;
		/// nothing here derives one from another.
		/// </summary>
		private Decimal _bpag_ek_brutto;
		private Int16? _bpag_key_saison_agru;
		private String _bpag_stat_lief;
		private String _bpag_prlg;
		private Byte _bpag_key_prlp;
		/// <summary>
		/// bpag_vk_soll_brutto and bpag_vk_soll_netto are plain Decimals, not nullable like
		/// arvk_vk_soll in Arvk.
		/// </summary>
		private Decimal _bpag_vk_soll_brutto;
		private Decimal _bpag_vk_soll_netto;
		private Decimal _bpag_ek_kosten;
		private DateTime _bpag_editdat;
		/// <summary>
		/// Nullable second edit date beside the non-nullable bpag_editdat.
		/// </summary>
		private DateTime? _bpag_editdat_laptop;
		private Decimal _bpag_ek_lief;
		private Int32? _bpag_key_prak;
		private Int32? _bpag_key_vert;
		/// <summary>
		/// Nullable DateTime, null until assigned.
		/// </summary>
		private DateTime? _bpag_geprueft;
		/// <summary>
		/// Nullable Int32 named like akez_key_akez; unlike the KeyAkez list in Akek, a row holds at
		/// most one such key.
		/// </summary>
		private Int32? _bpag_key_akez;
		private Int32 _AnzahlDerFilialenImAuftrag;

		/// <summary>
		/// The pair order differs from the field order: mandant, bestnr, lfd_nr, key_agru,
		/// key_aaus, key_fili, pos_ref. Changing any one of these seven properties changes the
		/// pairs passed to ErzeugeID.
		/// </summary>
		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"bpag_mandant", bpag_mandant, "bpag_bestnr", bpag_bestnr, "bpag_lfd_nr", bpag_lfd_nr, "bpag_key_agru", bpag_key_agru, "bpag_key_aaus", bpag_key_aaus, "bpag_key_fili", bpag_key_fili, "bpag_pos_ref", bpag_pos_ref});
		}

		public Byte bpag_pos_ref
		{
			get { return _bpag_pos_ref; }
			set { CheckPropertyChanged("bpag_pos_ref", ref _bpag_pos_ref, ref value); }
		}

		public Int32 bpag_key_fili
		{
			get { return _bpag_key_fili; }
			set { CheckPropertyChanged("bpag_key_fili", ref _bpag_key_fili, ref value); }
		}

		public Int16 bpag_lfd_nr
		{
			get { return _bpag_lfd_nr; }
			set { CheckPropertyChanged("bpag_lfd_nr", ref _bpag_lfd_nr, ref value); }
		}

		public Byte bpag_key_aaus
		{
			get { return _bpag_key_aaus; }
			set { CheckPropertyChanged("bpag_key_aaus", ref _bpag_key_aaus, ref value); }
		}

		public Byte bpag_mandant
		{
			get { return _bpag_mandant; }
			set { CheckPropertyChanged("bpag_mandant", ref _bpag_mandant, ref value); }
		}

		public Int32 bpag_key_agru
		{
			get { return _bpag_key_agru; }
			set { CheckPropertyChanged("bpag_key_agru", ref _bpag_key_agru, ref value); }
		}

		public Int32 bpag_bestnr
		{
			get { return _bpag_bestnr; }
			set { CheckPropertyChanged("bpag_bestnr", ref _bpag_bestnr, ref value); }
		}

		public DateTime bpag_liefzeit
		{
			get { return _bpag_liefzeit; }
			set { CheckPropertyChanged("bpag_liefzeit", ref _bpag_liefzeit, ref value); }
		}

		public Decimal bpag_ek
		{
			get { return _bpag_ek; }
			set { CheckPropertyChanged("bpag_ek", ref _bpag_ek, ref value); }
		}

		public Decimal bpag_menge
		{
			get { return _bpag_menge; }
			set { CheckPropertyChanged("bpag_menge", ref _bpag_menge, ref value); }
		}

		public Byte bpag_statuswe
		{
			get { return _bpag_statuswe; }
			set { CheckPropertyChanged("bpag_statuswe", ref _bpag_statuswe, ref value); }
		}

		public Decimal? bpag_eing_menge
		{
			get { return _bpag_eing_menge; }
			set { CheckPropertyChanged("bpag_eing_menge", ref _bpag_eing_menge, ref value); }
		}

		public Decimal? bpag_verk_menge
		{
			get { return _bpag_verk_menge; }
			set { CheckPropertyChanged("bpag_verk_menge", ref _bpag_verk_menge, ref value); }
		}

		public String bpag_warengrp
		{
			get { return _bpag_warengrp; }
			set { CheckPropertyChanged("bpag_warengrp", ref _bpag_warengrp, ref value); }
		}

		public String bpag_farbe
		{
			get { return _bpag_farbe; }
			set { CheckPropertyChanged("bpag_farbe", ref _bpag_farbe, ref value); }
		}

		public Int32? bpag_key_herst
		{
			get { return _bpag_key_herst; }
			set { CheckPropertyChanged("bpag_key_herst", ref _bpag_key_herst, ref value); }
		}

		public Decimal bpag_ek_brutto
		{
			get { return _bpag_ek_brutto; }
			set { CheckPropertyChanged("bpag_ek_brutto", ref _bpag_ek_brutto, ref value); }
		}

		public Int16? bpag_key_saison_agru
		{
			get { return _bpag_key_saison_agru; }
			set { CheckPropertyChanged("bpag_key_saison_agru", ref _bpag_key_saison_agru, ref value); }
		}

		public String bpag_stat_lief
		{
			get { return _bpag_stat_lief; }
			set { CheckPropertyChanged("bpag_stat_lief", ref _bpag_stat_lief, ref value); }
		}

		public String bpag_prlg
		{
			get { return _bpag_prlg; }
			set { CheckPropertyChanged("bpag_prlg", ref _bpag_prlg, ref value); }
		}

		public Byte bpag_key_prlp
		{
			get { return _bpag_key_prlp; }
			set { CheckPropertyChanged("bpag_key_prlp", ref _bpag_key_prlp, ref value); }
		}

		public Decimal bpag_vk_soll_brutto
		{
			get { return _bpag_vk_soll_brutto; }
			set { CheckPropertyChanged("bpag_vk_soll_brutto", ref _bpag_vk_soll_brutto, ref value); }
		}

		public Decimal bpag_vk_soll_netto
		{
			get { return _bpag_vk_soll_netto; }
			set { CheckPropertyChanged("bpag_vk_soll_netto", ref _bpag_vk_soll_netto, ref value); }
		}

		public Decimal bpag_ek_kosten
		{
			get { return _bpag_ek_kosten; }
			set { CheckPropertyChanged("bpag_ek_kosten", ref _bpag_ek_kosten, ref value); }
		}

		public DateTime bpag_editdat
		{
			get { return _bpag_editdat; }
			set { CheckPropertyChanged("bpag_editdat", ref _bpag_editdat, ref value); }
		}

		public DateTime? bpag_editdat_laptop
		{
			get { return _bpag_editdat_laptop; }
			set { CheckPropertyChanged("bpag_editdat_laptop", ref _bpag_editdat_laptop, ref value); }
		}

		public Decimal bpag_ek_lief
		{
			get { return _bpag_ek_lief; }
			set { CheckPropertyChanged("bpag_ek_lief", ref _bpag_ek_lief, ref value); }
		}

		public Int32? bpag_key_prak
		{
			get { return _bpag_key_prak; }
			set { CheckPropertyChanged("bpag_key_prak", ref _bpag_key_prak, ref value); }
		}

		public Int32? bpag_key_vert
		{
			get { return _bpag_key_vert; }
			set { CheckPropertyChanged("bpag_key_vert", ref _bpag_key_vert, ref value); }
		}

		public DateTime? bpag_geprueft
		{
			get { return _bpag_geprueft; }
			set { CheckPropertyChanged("bpag_geprueft", ref _bpag_geprueft, ref value); }
		}

		public Int32? bpag_key_akez
		{
			get { return _bpag_key_akez; }
			set { CheckPropertyChanged("bpag_key_akez", ref _bpag_key_akez, ref value); }
		}

		public Int32 AnzahlDerFilialenImAuftrag
		{
			get { return _AnzahlDerFilialenImAuftrag; }
			// Lacks the bpag_ prefix of the other properties yet still goes through
			// CheckPropertyChanged, unlike the plain properties in Akek; it is not among the ID
			// pairs.
			set { CheckPropertyChanged("AnzahlDerFilialenImAuftrag", ref _AnzahlDerFilialenImAuftrag, ref value); }
		}
	}
}

