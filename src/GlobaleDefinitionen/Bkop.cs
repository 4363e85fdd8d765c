/*
 * Carries one order header whose setters all pass their column name, field and value to
 * CheckPropertyChanged. _ErmittleID identifies it by mandant and bkop_bestnr alone, so supplier,
 * status, dates and texts can change without touching the ID pairs. The name stem bestnr also
 * appears as an Int32 in Bpag and Akek, and Bpag makes it part of its own ID.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Order header (dbo.bkop).
	/// </summary>
	public class Bkop : AbbildungBasis
	{
		private Byte _bkop_mandant;
		private Int32 _bkop_bestnr;
		/// <summary>
		/// Nullable, unlike bkop_bestnr, so a header can exist with no value here.
		/// </summary>
		private Int32? _bkop_org_bestnr;
		private String _bkop_best_datei;
		/// <summary>
		/// Plain Int32, so every header holds some supplier key value; it is not part of the ID.
		/// </summary>
		private Int32 _bkop_key_lief;
		private String _bkop_fili_mitgnr;
		/// <summary>
		/// bkop_bestart, bkop_ueberm, bkop_statusbest and bkop_statuswe are non-nullable Bytes: 0
		/// until set and limited to 0 to 255.
		/// </summary>
		private Byte _bkop_bestart;
		/// <summary>
		/// bkop_bestellt is a non-nullable DateTime while bkop_gedruckt is nullable, so a header
		/// can hold the first date without the second.
		/// </summary>
		private DateTime _bkop_bestellt;
		private DateTime? _bkop_gedruckt;
		/// <summary>
		/// Nullable Byte, unlike the other Byte fields of the header.
		/// </summary>
		private Byte? _bkop_bestmodus;
		private Byte _bkop_ueberm;
		/// <summary>
		/// bkop_ihrz, bkop_unsz, bkop_memo and the other String fields can be null until set.
		/// </summary>
		private String _bkop_ihrz;
		private String _bkop_unsz;
		private String _bkop_memo;
		private Byte _bkop_statusbest;
		/// <summary>
		/// bkop_statuswe has the same Byte type as bpag_statuswe in Bpag; nothing in these classes
		/// keeps the two in step.
		/// </summary>
		private Byte _bkop_statuswe;
		private String _bkop_auftragsnr;
		/// <summary>
		/// bkop_editor and bkop_editdat are non-nullable, so an unset instance holds 0 and
		/// DateTime.MinValue.
		/// </summary>
		private Int16 _bkop_editor;
		private DateTime _bkop_editdat;
		private String _bkop_stat_lief;
		private String _bkop_auftrag_lief;
		private String _bkop_beig;
		/// <summary>
		/// bkop_key_saison is an Int16?, the same type as bpag_key_saison_agru, while akek_key_sais
		/// in Akek is an Int32?.
		/// </summary>
		private Int16? _bkop_key_saison;
		/// <summary>
		/// Nullable, so the header can leave this key empty.
		/// </summary>
		private Int32? _bkop_key_fili_lieferort;
		/// <summary>
		/// bkop_vk_update, bkop_vorl_auftrag and bkop_filialauftrag are plain Booleans that read
		/// false until set.
		/// </summary>
		private Boolean _bkop_vk_update;
		private Boolean _bkop_vorl_auftrag;
		private String _bkop_auftrag_edi;
		private String _bkop_hinweis;
		/// <summary>
		/// Same Int32? type as bpag_key_vert in Bpag.
		/// </summary>
		private Int32? _bkop_key_vert;
		/// <summary>
		/// Nullable Byte, separate from the string field bkop_auftrag_edi.
		/// </summary>
		private Byte? _bkop_art_edi;
		private Boolean _bkop_filialauftrag;

		/// <summary>
		/// Two pairs only; the nullable bkop_org_bestnr is left out.
		/// </summary>
		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"bkop_mandant", bkop_mandant, "bkop_bestnr", bkop_bestnr});
		}

		public Byte bkop_mandant
		{
			get { return _bkop_mandant; }
			set { CheckPropertyChanged("bkop_mandant", ref _bkop_mandant, ref value); }
		}

		public Int32 bkop_bestnr
		{
			get { return _bkop_bestnr; }
			set { CheckPropertyChanged("bkop_bestnr", ref _bkop_bestnr, ref value); }
		}

		public Int32? bkop_org_bestnr
		{
			get { return _bkop_org_bestnr; }
			set { CheckPropertyChanged("bkop_org_bestnr", ref _bkop_org_bestnr, ref value); }
		}

		public String bkop_best_datei
		{
			get { return _bkop_best_datei; }
			set { CheckPropertyChanged("bkop_best_datei", ref _bkop_best_datei, ref value); }
		}

		public Int32 bkop_key_lief
		{
			get { return _bkop_key_lief; }
			set { CheckPropertyChanged("bkop_key_lief", ref _bkop_key_lief, ref value); }
		}

		public String bkop_fili_mitgnr
		{
			get { return _bkop_fili_mitgnr; }
			set { CheckPropertyChanged("bkop_fili_mitgnr", ref _bkop_fili_mitgnr, ref value); }
		}

		public Byte bkop_bestart
		{
			get { return _bkop_bestart; }
			set { CheckPropertyChanged("bkop_bestart", ref _bkop_bestart, ref value); }
		}

		public DateTime bkop_bestellt
		{
			get { return _bkop_bestellt; }
			set { CheckPropertyChanged("bkop_bestellt", ref _bkop_bestellt, ref value); }
		}

		public DateTime? bkop_gedruckt
		{
			get { return _bkop_gedruckt; }
			set { CheckPropertyChanged("bkop_gedruckt", ref _bkop_gedruckt, ref value); }
		}

		public Byte? bkop_bestmodus
		{
			get { return _bkop_bestmodus; }
			set { CheckPropertyChanged("bkop_bestmodus", ref _bkop_bestmodus, ref value); }
		}

		public Byte bkop_ueberm
		{
			get { return _bkop_ueberm; }
			set { CheckPropertyChanged("bkop_ueberm", ref _bkop_ueberm, ref value); }
		}

		public String bkop_ihrz
		{
			get { return _bkop_ihrz; }
			set { CheckPropertyChanged("bkop_ihrz", ref _bkop_ihrz, ref value); }
		}

		public String bkop_unsz
		{
			get { return _bkop_unsz; }
			set { CheckPropertyChanged("bkop_unsz", ref _bkop_unsz, ref value); }
		}

		public String bkop_memo
		{
			get { return _bkop_memo; }
			set { CheckPropertyChanged("bkop_memo", ref _bkop_memo, ref value); }
		}

		public Byte bkop_statusbest
		{
			get { return _bkop_statusbest; }
			set { CheckPropertyChanged("bkop_statusbest", ref _bkop_statusbest, ref value); }
		}

		public Byte bkop_statuswe
		{
			get { return _bkop_statuswe; }
			set { CheckPropertyChanged("bkop_statuswe", ref _bkop_statuswe, ref value); }
		}

		public String bkop_auftragsnr
		{
			get { return _bkop_auftragsnr; }
			set { CheckPropertyChanged("bkop_auftragsnr", ref _bkop_auftragsnr, ref value); }
		}

		public Int16 bkop_editor
		{
			get { return _bkop_editor; }
			set { CheckPropertyChanged("bkop_editor", ref _bkop_editor, ref value); }
		}

		public DateTime bkop_editdat
		{
			get { return _bkop_editdat; }
			set { CheckPropertyChanged("bkop_editdat", ref _bkop_editdat, ref value); }
		}

		public String bkop_stat_lief
		{
			get { return _bkop_stat_lief; }
			set { CheckPropertyChanged("bkop_stat_lief", ref _bkop_stat_lief, ref value); }
		}

		public String bkop_auftrag_lief
		{
			get { return _bkop_auftrag_lief; }
			set { CheckPropertyChanged("bkop_auftrag_lief", ref _bkop_auftrag_lief, ref value); }
		}

		public String bkop_beig
		{
			get { return _bkop_beig; }
			set { CheckPropertyChanged("bkop_beig", ref _bkop_beig, ref value); }
		}

		public Int16? bkop_key_saison
		{
			get { return _bkop_key_saison; }
			set { CheckPropertyChanged("bkop_key_saison", ref _bkop_key_saison, ref value); }
		}

		public Int32? bkop_key_fili_lieferort
		{
			get { return _bkop_key_fili_lieferort; }
			set { CheckPropertyChanged("bkop_key_fili_lieferort", ref _bkop_key_fili_lieferort, ref value); }
		}

		public Boolean bkop_vk_update
		{
			get { return _bkop_vk_update; }
			set { CheckPropertyChanged("bkop_vk_update", ref _bkop_vk_update, ref value); }
		}

		public Boolean bkop_vorl_auftrag
		{
			get { return _bkop_vorl_auftrag; }
			set { CheckPropertyChanged("bkop_vorl_auftrag", ref _bkop_vorl_auftrag, ref value); }
		}

		public String bkop_auftrag_edi
		{
			get { return _bkop_auftrag_edi; }
			set { CheckPropertyChanged("bkop_auftrag_edi", ref _bkop_auftrag_edi, ref value); }
		}

		public String bkop_hinweis
		{
			get { return _bkop_hinweis; }
			set { CheckPropertyChanged("bkop_hinweis", ref _bkop_hinweis, ref value); }
		}

		public Int32? bkop_key_vert
		{
			get { return _bkop_key_vert; }
			set { CheckPropertyChanged("bkop_key_vert", ref _bkop_key_vert, ref value); }
		}

		public Byte? bkop_art_edi
		{
			get { return _bkop_art_edi; }
			set { CheckPropertyChanged("bkop_art_edi", ref _bkop_art_edi, ref value); }
		}

		public Boolean bkop_filialauftrag
		{
			get { return _bkop_filialauftrag; }
			set { CheckPropertyChanged("bkop_filialauftrag", ref _bkop_filialauftrag, ref value); }
		}
	}
}

