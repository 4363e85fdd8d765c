/*
 * Maps one dbo.bpar row onto a change-tracked object. Each private field backs one public property
 * named after its column. No setter assigns its field; each passes the field and the new value by
 * reference to CheckPropertyChanged of AbbildungBasis. _ErmittleID builds the row's identity from
 * five of these properties, so those five must be set before the identity is asked for. Nothing
 * here checks or converts values: nullable properties accept null, and the rest fall back to their
 * type defaults.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Order line (dbo.bpar).
	/// </summary>
	public class Bpar : AbbildungBasis
	{
		/// <summary>
		/// Backing fields, read only through the matching properties. Until a setter runs, value
		/// types hold their defaults (0, false, DateTime.MinValue) and strings hold null. An unset
		/// bpar_liefzeit or bpar_editdat therefore reads as DateTime.MinValue, not as missing.
		/// </summary>
		private Int16 _bpar_lfd_nr;
		private Byte _bpar_key_aaus;
		private Byte _bpar_mandant;
		private Int32 _bpar_key_agru;
		private Int32 _bpar_bestnr;
		private DateTime _bpar_liefzeit;
		private String _bpar_fs_name;
		private Int32? _bpar_fs_anzahl;
		private Byte? _bpar_fs_nr;
		private DateTime? _bpar_bestaetigt;
		private Byte _bpar_status;
		private Byte _bpar_statusbest;
		private Byte _bpar_statuswe;
		private String _bpar_liefzeit_neu;
		private Boolean? _bpar_fixterm;
		private String _bpar_waer;
		private Decimal _bpar_kurs;
		private DateTime? _bpar_mahnung1;
		private DateTime? _bpar_mahnung2;
		private DateTime? _bpar_mahnung3;
		private DateTime? _bpar_vorank;
		private String _bpar_memo;
		private Int16 _bpar_editor;
		private DateTime _bpar_editdat;
		private Int32? _bpar_valuta;
		private String _bpar_stat_lief;
		private String _bpar_fs_bez;
		private String _bpar_fs_eannr;
		private String _bpar_katalognr;
		private Int32? _bpar_key_fili_lieferung;

		/// <summary>
		/// Returns the identity to ErzeugeID as alternating name/value pairs, in the order mandant,
		/// bestnr, lfd_nr, key_agru, key_aaus. For mandant 1, bestnr 1200, lfd_nr 2, key_agru 900
		/// and key_aaus 3, the array is {"bpar_mandant", 1, "bpar_bestnr", 1200, "bpar_lfd_nr", 2,
		/// "bpar_key_agru", 900, "bpar_key_aaus", 3}. Changing any of these five properties changes
		/// the identity; no other property ever enters it.
		/// </summary>
		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"bpar_mandant", bpar_mandant, "bpar_bestnr", bpar_bestnr, "bpar_lfd_nr", bpar_lfd_nr, "bpar_key_agru", bpar_key_agru, "bpar_key_aaus", bpar_key_aaus});
		}

		/// <summary>
		/// Every property follows this pattern: the getter returns the field, and the setter passes
		/// its own name as a string literal, with field and value by ref. The literal is not
		/// derived from the property, so a rename must update it by hand.
		/// </summary>
		public Int16 bpar_lfd_nr
		{
			get { return _bpar_lfd_nr; }
			set { CheckPropertyChanged("bpar_lfd_nr", ref _bpar_lfd_nr, ref value); }
		}

		public Byte bpar_key_aaus
		{
			get { return _bpar_key_aaus; }
			set { CheckPropertyChanged("bpar_key_aaus", ref _bpar_key_aaus, ref value); }
		}

		public Byte bpar_mandant
		{
			get { return _bpar_mandant; }
			set { CheckPropertyChanged("bpar_mandant", ref _bpar_mandant, ref value); }
		}

		public Int32 bpar_key_agru
		{
			get { return _bpar_key_agru; }
			set { CheckPropertyChanged("bpar_key_agru", ref _bpar_key_agru, ref value); }
		}

		public Int32 bpar_bestnr
		{
			get { return _bpar_bestnr; }
			set { CheckPropertyChanged("bpar_bestnr", ref _bpar_bestnr, ref value); }
		}

		public DateTime bpar_liefzeit
		{
			get { return _bpar_liefzeit; }
			set { CheckPropertyChanged("bpar_liefzeit", ref _bpar_liefzeit, ref value); }
		}

		public String bpar_fs_name
		{
			get { return _bpar_fs_name; }
			set { CheckPropertyChanged("bpar_fs_name", ref _bpar_fs_name, ref value); }
		}

		public Int32? bpar_fs_anzahl
		{
			get { return _bpar_fs_anzahl; }
			set { CheckPropertyChanged("bpar_fs_anzahl", ref _bpar_fs_anzahl, ref value); }
		}

		public Byte? bpar_fs_nr
		{
			get { return _bpar_fs_nr; }
			set { CheckPropertyChanged("bpar_fs_nr", ref _bpar_fs_nr, ref value); }
		}

		public DateTime? bpar_bestaetigt
		{
			get { return _bpar_bestaetigt; }
			set { CheckPropertyChanged("bpar_bestaetigt", ref _bpar_bestaetigt, ref value); }
		}

		/// <summary>
		/// Three separate status bytes, each stored and tracked on its own; setting one never
		/// touches the others.
		/// </summary>
		public Byte bpar_status
		{
			get { return _bpar_status; }
			set { CheckPropertyChanged("bpar_status", ref _bpar_status, ref value); }
		}

		public Byte bpar_statusbest
		{
			get { return _bpar_statusbest; }
			set { CheckPropertyChanged("bpar_statusbest", ref _bpar_statusbest, ref value); }
		}

		public Byte bpar_statuswe
		{
			get { return _bpar_statuswe; }
			set { CheckPropertyChanged("bpar_statuswe", ref _bpar_statuswe, ref value); }
		}

		public String bpar_liefzeit_neu
		{
			get { return _bpar_liefzeit_neu; }
			set { CheckPropertyChanged("bpar_liefzeit_neu", ref _bpar_liefzeit_neu, ref value); }
		}

		public Boolean? bpar_fixterm
		{
			get { return _bpar_fixterm; }
			set { CheckPropertyChanged("bpar_fixterm", ref _bpar_fixterm, ref value); }
		}

		public String bpar_waer
		{
			get { return _bpar_waer; }
			set { CheckPropertyChanged("bpar_waer", ref _bpar_waer, ref value); }
		}

		public Decimal bpar_kurs
		{
			get { return _bpar_kurs; }
			set { CheckPropertyChanged("bpar_kurs", ref _bpar_kurs, ref value); }
		}

		/// <summary>
		/// Three independent nullable dates. Unlike bpar_liefzeit and bpar_editdat, an empty value
		/// stays null here instead of reading as DateTime.MinValue.
		/// </summary>
		public DateTime? bpar_mahnung1
		{
			get { return _bpar_mahnung1; }
			set { CheckPropertyChanged("bpar_mahnung1", ref _bpar_mahnung1, ref value); }
		}

		public DateTime? bpar_mahnung2
		{
			get { return _bpar_mahnung2; }
			set { CheckPropertyChanged("bpar_mahnung2", ref _bpar_mahnung2, ref value); }
		}

		public DateTime? bpar_mahnung3
		{
			get { return _bpar_mahnung3; }
			set { CheckPropertyChanged("bpar_mahnung3", ref _bpar_mahnung3, ref value); }
		}

		public DateTime? bpar_vorank
		{
			get { return _bpar_vorank; }
			set { CheckPropertyChanged("bpar_vorank", ref _bpar_vorank, ref value); }
		}

		public String bpar_memo
		{
			get { return _bpar_memo; }
			set { CheckPropertyChanged("bpar_memo", ref _bpar_memo, ref value); }
		}

		public Int16 bpar_editor
		{
			get { return _bpar_editor; }
			set { CheckPropertyChanged("bpar_editor", ref _bpar_editor, ref value); }
		}

		public DateTime bpar_editdat
		{
			get { return _bpar_editdat; }
			set { CheckPropertyChanged("bpar_editdat", ref _bpar_editdat, ref value); }
		}

		public Int32? bpar_valuta
		{
			get { return _bpar_valuta; }
			set { CheckPropertyChanged("bpar_valuta", ref _bpar_valuta, ref value); }
		}

		public String bpar_stat_lief
		{
			get { return _bpar_stat_lief; }
			set { CheckPropertyChanged("bpar_stat_lief", ref _bpar_stat_lief, ref value); }
		}

		public String bpar_fs_bez
		{
			get { return _bpar_fs_bez; }
			set { CheckPropertyChanged("bpar_fs_bez", ref _bpar_fs_bez, ref value); }
		}

		public String bpar_fs_eannr
		{
			get { return _bpar_fs_eannr; }
			set { CheckPropertyChanged("bpar_fs_eannr", ref _bpar_fs_eannr, ref value); }
		}

		public String bpar_katalognr
		{
			get { return _bpar_katalognr; }
			set { CheckPropertyChanged("bpar_katalognr", ref _bpar_katalognr, ref value); }
		}

		/// <summary>
		/// Nullable, so null reaches CheckPropertyChanged like any other value.
		/// </summary>
		public Int32? bpar_key_fili_lieferung
		{
			get { return _bpar_key_fili_lieferung; }
			set { CheckPropertyChanged("bpar_key_fili_lieferung", ref _bpar_key_fili_lieferung, ref value); }
		}
	}
}

