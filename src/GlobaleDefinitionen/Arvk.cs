/*
 * Stores a dated sales price per article, size entry, branch and position, with setters routed
 * through CheckPropertyChanged. The ID adds arvk_key_fili to the key shape Arek uses, so one size
 * can carry a separate set of dated records per branch, each starting at arvk_ab.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Sales price of an article size in a branch from a date on (dbo.arvk).
	/// </summary>
	public class Arvk : AbbildungBasis
	{
		private Byte _arvk_mandant;
		private Int32 _arvk_key_agru;
		private Byte _arvk_key_aaus;
		/// <summary>
		/// Non-nullable Int32 here, while Akek keeps its branch key nullable, so every record holds
		/// some branch key value.
		/// </summary>
		private Int32 _arvk_key_fili;
		private Byte _arvk_pos_ref;
		private DateTime _arvk_ab;
		/// <summary>
		/// Nullable string, outside the ID.
		/// </summary>
		private String _arvk_redgru;
		private Decimal? _arvk_vk_soll;
		private Decimal _arvk_vk_akt;
		private Decimal? _arvk_mond;
		private Decimal _arvk_vk_redu;
		private Decimal _arvk_aufs;
		private String _arvk_memo;
		private Boolean? _arvk_aktiv;
		private Int32 _arvk_aktion;
		private Int16 _arvk_editor;
		private DateTime _arvk_editdat;
		private String _arvk_prlg;
		private Byte _arvk_key_prlp;
		private Decimal _arvk_vk_auswert;

		/// <summary>
		/// Six pairs in the order mandant, key_agru, key_aaus, key_fili, pos_ref, ab; value fields
		/// such as arvk_vk_akt or arvk_aktiv stay outside.
		/// </summary>
		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"arvk_mandant", arvk_mandant, "arvk_key_agru", arvk_key_agru, "arvk_key_aaus", arvk_key_aaus, "arvk_key_fili", arvk_key_fili, "arvk_pos_ref", arvk_pos_ref, "arvk_ab", arvk_ab});
		}

		public Byte arvk_mandant
		{
			get { return _arvk_mandant; }
			set { CheckPropertyChanged("arvk_mandant", ref _arvk_mandant, ref value); }
		}

		public Int32 arvk_key_agru
		{
			get { return _arvk_key_agru; }
			set { CheckPropertyChanged("arvk_key_agru", ref _arvk_key_agru, ref value); }
		}

		public Byte arvk_key_aaus
		{
			get { return _arvk_key_aaus; }
			set { CheckPropertyChanged("arvk_key_aaus", ref _arvk_key_aaus, ref value); }
		}

		public Int32 arvk_key_fili
		{
			get { return _arvk_key_fili; }
			set { CheckPropertyChanged("arvk_key_fili", ref _arvk_key_fili, ref value); }
		}

		public Byte arvk_pos_ref
		{
			get { return _arvk_pos_ref; }
			set { CheckPropertyChanged("arvk_pos_ref", ref _arvk_pos_ref, ref value); }
		}

		public DateTime arvk_ab
		{
			get { return _arvk_ab; }
			set { CheckPropertyChanged("arvk_ab", ref _arvk_ab, ref value); }
		}

		public String arvk_redgru
		{
			get { return _arvk_redgru; }
			set { CheckPropertyChanged("arvk_redgru", ref _arvk_redgru, ref value); }
		}

		/// <summary>
		/// arvk_vk_soll and arvk_mond are nullable, while arvk_vk_akt, arvk_vk_redu, arvk_aufs and
		/// arvk_vk_auswert are plain Decimals that read 0 until set.
		/// </summary>
		public Decimal? arvk_vk_soll
		{
			get { return _arvk_vk_soll; }
			set { CheckPropertyChanged("arvk_vk_soll", ref _arvk_vk_soll, ref value); }
		}

		public Decimal arvk_vk_akt
		{
			get { return _arvk_vk_akt; }
			set { CheckPropertyChanged("arvk_vk_akt", ref _arvk_vk_akt, ref value); }
		}

		public Decimal? arvk_mond
		{
			get { return _arvk_mond; }
			set { CheckPropertyChanged("arvk_mond", ref _arvk_mond, ref value); }
		}

		public Decimal arvk_vk_redu
		{
			get { return _arvk_vk_redu; }
			set { CheckPropertyChanged("arvk_vk_redu", ref _arvk_vk_redu, ref value); }
		}

		public Decimal arvk_aufs
		{
			get { return _arvk_aufs; }
			set { CheckPropertyChanged("arvk_aufs", ref _arvk_aufs, ref value); }
		}

		public String arvk_memo
		{
			get { return _arvk_memo; }
			set { CheckPropertyChanged("arvk_memo", ref _arvk_memo, ref value); }
		}

		/// <summary>
		/// Three-state, like arek_aktiv in Arek.
		/// </summary>
		public Boolean? arvk_aktiv
		{
			get { return _arvk_aktiv; }
			set { CheckPropertyChanged("arvk_aktiv", ref _arvk_aktiv, ref value); }
		}

		/// <summary>
		/// A plain Int32 rather than a Boolean, so it holds a number, not a flag.
		/// </summary>
		public Int32 arvk_aktion
		{
			get { return _arvk_aktion; }
			set { CheckPropertyChanged("arvk_aktion", ref _arvk_aktion, ref value); }
		}

		public Int16 arvk_editor
		{
			get { return _arvk_editor; }
			set { CheckPropertyChanged("arvk_editor", ref _arvk_editor, ref value); }
		}

		/// <summary>
		/// Non-nullable, so DateTime.MinValue until set; arvk_editor beside it is a plain Int16.
		/// </summary>
		public DateTime arvk_editdat
		{
			get { return _arvk_editdat; }
			set { CheckPropertyChanged("arvk_editdat", ref _arvk_editdat, ref value); }
		}

		/// <summary>
		/// arvk_prlg and arvk_key_prlp have the same types as bpag_prlg and bpag_key_prlp in Bpag.
		/// </summary>
		public String arvk_prlg
		{
			get { return _arvk_prlg; }
			set { CheckPropertyChanged("arvk_prlg", ref _arvk_prlg, ref value); }
		}

		/// <summary>
		/// Byte, limited to 0 to 255 like the key_aaus and pos_ref keys.
		/// </summary>
		public Byte arvk_key_prlp
		{
			get { return _arvk_key_prlp; }
			set { CheckPropertyChanged("arvk_key_prlp", ref _arvk_key_prlp, ref value); }
		}

		public Decimal arvk_vk_auswert
		{
			get { return _arvk_vk_auswert; }
			set { CheckPropertyChanged("arvk_vk_auswert", ref _arvk_vk_auswert, ref value); }
		}
	}
}

