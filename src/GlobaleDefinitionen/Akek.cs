/*
 * Describes one purchase condition in two layers: properties that mirror akek columns, whose
 * setters all go through CheckPropertyChanged with their column name, and plain properties for
 * joined or looked-up values that assign their fields directly. _ErmittleID identifies a condition
 * by mandant, key_akek and key_lief. SummierungsArt is derived from akek_additiv on each read
 * rather than stored, and KeyAkez carries a list of assignment keys supplied by the caller. No
 * member here fills the plain properties; they keep their defaults until assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Purchase condition of a supplier (dbo.akek).
	/// </summary>
	public class Akek : AbbildungBasis
	{
		private Byte _akek_mandant;
		private Int32 _akek_key_akek;
		private Int32 _akek_key_lief;
		private Int32 _akek_version;
		/// <summary>
		/// Nullable, so null stays a distinct value from 0 here; the other nullable fields below
		/// follow the same rule.
		/// </summary>
		private Int32? _akek_key_fili;
		private Boolean _akek_aktiv;
		private Boolean _akek_additiv;
		private Int32 _akek_lfdnr;
		/// <summary>
		/// Int16, the same type as RabattArtNr among the plain properties further down.
		/// </summary>
		private Int16 _akek_key_raba;
		private String _akek_beig;
		private String _akek_warengrp;
		private Int32? _akek_key_sais;
		private DateTime _akek_datum_von;
		private DateTime? _akek_datum_bis;
		private Decimal _akek_rabatt;
		private Decimal? _akek_staffel;
		private Int16 _akek_editor;
		private DateTime _akek_editdat;
		private Int16 _akek_anlageeditor;
		private DateTime _akek_anlagedatum;
		private Int16? _akek_deleditor;
		private DateTime? _akek_deldat;
		private Boolean _akek_anfang;
		/// <summary>
		/// Nullable like akek_key_fili and akek_key_sais; none of these three optional keys is part
		/// of the ID.
		/// </summary>
		private Int32? _akek_key_agru;
		private Int32? _akek_bestnr;
		private Boolean _akek_buchungsrabatt;
		/// <summary>
		/// The backing fields from here to _KeyAkez are written only by plain assignment, so
		/// setting them never reaches CheckPropertyChanged.
		/// </summary>
		private String _Filiale;
		private String _RabattArt;
		private Int16 _RabattArtNr;
		private String _Bestelleigenschaft;
		private String _Auftragssaison;
		private String _LiefKurz;
		private Byte _Saison;
		private String _beig_bez;
		private Decimal _fili_fili;
		private String _fili_kurz;
		/// <summary>
		/// Kept apart from _akek_aktiv; nothing in this class copies one into the other.
		/// </summary>
		private Boolean _akek_aktiv_original;
		/// <summary>
		/// Null until KeyAkez is assigned; the class never creates the list itself.
		/// </summary>
		private List<Int32> _KeyAkez;

		/// <summary>
		/// akek_version, the dates and the other columns stay out of the ID, so two versions with
		/// the same mandant, key_akek and key_lief pass identical name/value pairs to ErzeugeID.
		/// </summary>
		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"akek_mandant", akek_mandant, "akek_key_akek", akek_key_akek, "akek_key_lief", akek_key_lief});
		}

		public Byte akek_mandant
		{
			get { return _akek_mandant; }
			set { CheckPropertyChanged("akek_mandant", ref _akek_mandant, ref value); }
		}

		public Int32 akek_key_akek
		{
			get { return _akek_key_akek; }
			set { CheckPropertyChanged("akek_key_akek", ref _akek_key_akek, ref value); }
		}

		public Int32 akek_key_lief
		{
			get { return _akek_key_lief; }
			set { CheckPropertyChanged("akek_key_lief", ref _akek_key_lief, ref value); }
		}

		public Int32 akek_version
		{
			get { return _akek_version; }
			set { CheckPropertyChanged("akek_version", ref _akek_version, ref value); }
		}

		public Int32? akek_key_fili
		{
			get { return _akek_key_fili; }
			set { CheckPropertyChanged("akek_key_fili", ref _akek_key_fili, ref value); }
		}

		/// <summary>
		/// Setting this goes through CheckPropertyChanged, while setting akek_aktiv_original does
		/// not.
		/// </summary>
		public Boolean akek_aktiv
		{
			get { return _akek_aktiv; }
			set { CheckPropertyChanged("akek_aktiv", ref _akek_aktiv, ref value); }
		}

		public Boolean akek_additiv
		{
			get { return _akek_additiv; }
			set { CheckPropertyChanged("akek_additiv", ref _akek_additiv, ref value); }
		}

		public Int32 akek_lfdnr
		{
			get { return _akek_lfdnr; }
			set { CheckPropertyChanged("akek_lfdnr", ref _akek_lfdnr, ref value); }
		}

		public Int16 akek_key_raba
		{
			get { return _akek_key_raba; }
			set { CheckPropertyChanged("akek_key_raba", ref _akek_key_raba, ref value); }
		}

		public String akek_beig
		{
			get { return _akek_beig; }
			set { CheckPropertyChanged("akek_beig", ref _akek_beig, ref value); }
		}

		public String akek_warengrp
		{
			get { return _akek_warengrp; }
			set { CheckPropertyChanged("akek_warengrp", ref _akek_warengrp, ref value); }
		}

		public Int32? akek_key_sais
		{
			get { return _akek_key_sais; }
			set { CheckPropertyChanged("akek_key_sais", ref _akek_key_sais, ref value); }
		}

		/// <summary>
		/// Not nullable, unlike akek_datum_bis; an instance that was never assigned holds
		/// DateTime.MinValue here.
		/// </summary>
		public DateTime akek_datum_von
		{
			get { return _akek_datum_von; }
			set { CheckPropertyChanged("akek_datum_von", ref _akek_datum_von, ref value); }
		}

		/// <summary>
		/// Nullable end date, so this may be null while akek_datum_von always holds some value.
		/// </summary>
		public DateTime? akek_datum_bis
		{
			get { return _akek_datum_bis; }
			set { CheckPropertyChanged("akek_datum_bis", ref _akek_datum_bis, ref value); }
		}

		public Decimal akek_rabatt
		{
			get { return _akek_rabatt; }
			set { CheckPropertyChanged("akek_rabatt", ref _akek_rabatt, ref value); }
		}

		public Decimal? akek_staffel
		{
			get { return _akek_staffel; }
			set { CheckPropertyChanged("akek_staffel", ref _akek_staffel, ref value); }
		}

		public Int16 akek_editor
		{
			get { return _akek_editor; }
			set { CheckPropertyChanged("akek_editor", ref _akek_editor, ref value); }
		}

		public DateTime akek_editdat
		{
			get { return _akek_editdat; }
			set { CheckPropertyChanged("akek_editdat", ref _akek_editdat, ref value); }
		}

		public Int16 akek_anlageeditor
		{
			get { return _akek_anlageeditor; }
			set { CheckPropertyChanged("akek_anlageeditor", ref _akek_anlageeditor, ref value); }
		}

		public DateTime akek_anlagedatum
		{
			get { return _akek_anlagedatum; }
			set { CheckPropertyChanged("akek_anlagedatum", ref _akek_anlagedatum, ref value); }
		}

		/// <summary>
		/// The delete editor and delete date are nullable, while the edit and creation fields above
		/// are not, so only these two can be null.
		/// </summary>
		public Int16? akek_deleditor
		{
			get { return _akek_deleditor; }
			set { CheckPropertyChanged("akek_deleditor", ref _akek_deleditor, ref value); }
		}

		public DateTime? akek_deldat
		{
			get { return _akek_deldat; }
			set { CheckPropertyChanged("akek_deldat", ref _akek_deldat, ref value); }
		}

		public Boolean akek_anfang
		{
			get { return _akek_anfang; }
			set { CheckPropertyChanged("akek_anfang", ref _akek_anfang, ref value); }
		}

		public Int32? akek_key_agru
		{
			get { return _akek_key_agru; }
			set { CheckPropertyChanged("akek_key_agru", ref _akek_key_agru, ref value); }
		}

		public Int32? akek_bestnr
		{
			get { return _akek_bestnr; }
			set { CheckPropertyChanged("akek_bestnr", ref _akek_bestnr, ref value); }
		}

		public Boolean akek_buchungsrabatt
		{
			get { return _akek_buchungsrabatt; }
			set { CheckPropertyChanged("akek_buchungsrabatt", ref _akek_buchungsrabatt, ref value); }
		}

		/// <summary>
		/// Joined or computed values, not columns of akek: filling them leaves a read record unchanged.
		/// </summary>
		public String Filiale
		{
			get { return _Filiale; }
			set { _Filiale = value; }
		}

		public String RabattArt
		{
			get { return _RabattArt; }
			set { _RabattArt = value; }
		}

		public Int16 RabattArtNr
		{
			get { return _RabattArtNr; }
			set { _RabattArtNr = value; }
		}

		public String Bestelleigenschaft
		{
			get { return _Bestelleigenschaft; }
			set { _Bestelleigenschaft = value; }
		}

		public String Auftragssaison
		{
			get { return _Auftragssaison; }
			set { _Auftragssaison = value; }
		}

		public String LiefKurz
		{
			get { return _LiefKurz; }
			set { _LiefKurz = value; }
		}

		public Byte Saison
		{
			get { return _Saison; }
			set { _Saison = value; }
		}

		public String beig_bez
		{
			get { return _beig_bez; }
			set { _beig_bez = value; }
		}

		public Decimal fili_fili
		{
			get { return _fili_fili; }
			set { _fili_fili = value; }
		}

		public String fili_kurz
		{
			get { return _fili_kurz; }
			set { _fili_kurz = value; }
		}

		public Boolean akek_aktiv_original
		{
			get { return _akek_aktiv_original; }
			set { _akek_aktiv_original = value; }
		}

		/// <summary>
		/// How the discount joins the ones before it, from akek_additiv.
		/// </summary>
		[IgnoreDataMember]
		public RabattSummierungsArt SummierungsArt
		{
			// Re-evaluated on every read: true gives Additiv, false gives Multiplikativ. There is
			// no setter, so change akek_additiv to change it. IgnoreDataMember makes data-contract
			// serialization skip it, so only akek_additiv is carried.
			get { return akek_additiv ? RabattSummierungsArt.Additiv : RabattSummierungsArt.Multiplikativ; }
		}

		/// <summary>
		/// The assignment keys (akez) the condition belongs to.
		/// </summary>
		public List<Int32> KeyAkez
		{
			get { return _KeyAkez; }
			// Stores the caller's list reference as is, so later changes to that list show through
			// KeyAkez.
			set { _KeyAkez = value; }
		}
	}
}
