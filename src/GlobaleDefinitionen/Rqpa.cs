/*
 * Holds one rqpa record with shop, customer number and change type. Each property is backed by a
 * private field, and its setter passes the property name, the field and the value to the base
 * class's CheckPropertyChanged. The ID is built from rqpa_key_rqpa, while the three identity
 * members return empty strings and are left out of data-contract serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ElvoNex.Datenzugriff;
namespace GlobaleDefinitionen
{
	public class Rqpa : AbbildungBasis
	{
		private Byte _rqpa_mandant;
		private Int32 _rqpa_key_rqpa;
		private Int32? _rqpa_id;
		private Int32 _rqpa_amount;
		private DateTime? _rqpa_date;
		private Int32? _rqpa_shop;
		private Int32? _rqpa_customerno;
		private String _rqpa_typeofchange;
		private String _rqpa_user;
		private String _rqpa_sender_id;
		private Boolean _rqpa_erfolgreich_gebucht;
		private String _rqpa_error;
		private DateTime _rqpa_editdat;

		/// <summary>
		/// IgnoreDataMember keeps these overrides out of DataContractSerializer output.
		/// </summary>
		[IgnoreDataMember]
		public override IComparable Kennzeichen
		{
			get { return String.Empty; }
		}

		[IgnoreDataMember]
		public override object Schluessel
		{
			get { return String.Empty; }
		}

		[IgnoreDataMember]
		public override string Bezeichnung
		{
			get { return String.Empty; }
		}

		protected override Dictionary<String, Object> _ErmittleID()
		{
			// The key name and its current value go to ErzeugeID as a pair, so the ID follows
			// rqpa_key_rqpa at call time.
			return ErzeugeID(new object[] {"rqpa_key_rqpa", rqpa_key_rqpa});
		}

		public Byte Mandant
		{
			// Mandant is an alias that reads and writes through rqpa_mandant, so both share one
			// backing field and its change check.
			get { return rqpa_mandant; }
			set { rqpa_mandant = value; }
		}

		public Byte rqpa_mandant
		{
			get { return _rqpa_mandant; }
			// The setter never assigns the field itself; it passes field and value by ref, so the
			// field changes only through CheckPropertyChanged.
			set { CheckPropertyChanged("rqpa_mandant", ref _rqpa_mandant, ref value); }
		}

		public Int32 rqpa_key_rqpa
		{
			get { return _rqpa_key_rqpa; }
			set { CheckPropertyChanged("rqpa_key_rqpa", ref _rqpa_key_rqpa, ref value); }
		}

		public Int32? rqpa_id
		{
			get { return _rqpa_id; }
			set { CheckPropertyChanged("rqpa_id", ref _rqpa_id, ref value); }
		}

		public Int32 rqpa_amount
		{
			get { return _rqpa_amount; }
			set { CheckPropertyChanged("rqpa_amount", ref _rqpa_amount, ref value); }
		}

		public DateTime? rqpa_date
		{
			get { return _rqpa_date; }
			set { CheckPropertyChanged("rqpa_date", ref _rqpa_date, ref value); }
		}

		public Int32? rqpa_shop
		{
			get { return _rqpa_shop; }
			set { CheckPropertyChanged("rqpa_shop", ref _rqpa_shop, ref value); }
		}

		public Int32? rqpa_customerno
		{
			get { return _rqpa_customerno; }
			set { CheckPropertyChanged("rqpa_customerno", ref _rqpa_customerno, ref value); }
		}

		[StringLaenge(25)]
		public String rqpa_typeofchange
		{
			get { return _rqpa_typeofchange; }
			set { CheckPropertyChanged("rqpa_typeofchange", ref _rqpa_typeofchange, ref value); }
		}

		[StringLaenge(25)]
		public String rqpa_user
		{
			get { return _rqpa_user; }
			set { CheckPropertyChanged("rqpa_user", ref _rqpa_user, ref value); }
		}

		[StringLaenge(50)]
		public String rqpa_sender_id
		{
			get { return _rqpa_sender_id; }
			set { CheckPropertyChanged("rqpa_sender_id", ref _rqpa_sender_id, ref value); }
		}

		public Boolean rqpa_erfolgreich_gebucht
		{
			get { return _rqpa_erfolgreich_gebucht; }
			set { CheckPropertyChanged("rqpa_erfolgreich_gebucht", ref _rqpa_erfolgreich_gebucht, ref value); }
		}

		public String rqpa_error
		{
			get { return _rqpa_error; }
			set { CheckPropertyChanged("rqpa_error", ref _rqpa_error, ref value); }
		}

		public DateTime rqpa_editdat
		{
			get { return _rqpa_editdat; }
			set { CheckPropertyChanged("rqpa_editdat", ref _rqpa_editdat, ref value); }
		}
	}
}
