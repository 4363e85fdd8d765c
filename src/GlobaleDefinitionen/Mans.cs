using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Client settings (dbo.mans): the client's sales markup.
	/// </summary>
	public class Mans : AbbildungBasis
	{
		private Byte _mans_mandant;
		private Decimal? _mans_aufs;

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
			return ErzeugeID(new object[] {"mans_mandant", mans_mandant});
		}

		public Byte mans_mandant
		{
			get { return _mans_mandant; }
			set { CheckPropertyChanged("mans_mandant", ref _mans_mandant, ref value); }
		}

		public Decimal? mans_aufs
		{
			get { return _mans_aufs; }
			set { CheckPropertyChanged("mans_aufs", ref _mans_aufs, ref value); }
		}
	}
}
