/*
 * Maps a dbo.fili row onto a change-tracked object in the same way as Bpar. Setters pass field and
 * value by ref to CheckPropertyChanged, and the identity comes only from fili_mandant and
 * fili_key_fili.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Branch record (dbo.fili): its number, and whether it is a central or a commission warehouse.
	/// </summary>
	public class Fili : AbbildungBasis
	{
		private Byte _fili_mandant;
		private Int32 _fili_key_fili;
		private Decimal _fili_fili;
		private Boolean _fili_kommissionslager;
		private Boolean? _fili_ztlg;

		/// <summary>
		/// Mandant 1 and key 17 give {"fili_mandant", 1, "fili_key_fili", 17}; fili_fili,
		/// fili_kommissionslager and fili_ztlg never enter the identity.
		/// </summary>
		protected override Dictionary<String, Object> _ErmittleID()
		{
			return ErzeugeID(new object[] {"fili_mandant", fili_mandant, "fili_key_fili", fili_key_fili});
		}

		public Byte fili_mandant
		{
			get { return _fili_mandant; }
			set { CheckPropertyChanged("fili_mandant", ref _fili_mandant, ref value); }
		}

		public Int32 fili_key_fili
		{
			get { return _fili_key_fili; }
			set { CheckPropertyChanged("fili_key_fili", ref _fili_key_fili, ref value); }
		}

		/// <summary>
		/// A Decimal, kept apart from the Int32 key fili_key_fili.
		/// </summary>
		public Decimal fili_fili
		{
			get { return _fili_fili; }
			set { CheckPropertyChanged("fili_fili", ref _fili_fili, ref value); }
		}

		public Boolean fili_kommissionslager
		{
			get { return _fili_kommissionslager; }
			set { CheckPropertyChanged("fili_kommissionslager", ref _fili_kommissionslager, ref value); }
		}

		/// <summary>
		/// Nullable, unlike fili_kommissionslager, so it has three states: true, false and null.
		/// </summary>
		public Boolean? fili_ztlg
		{
			get { return _fili_ztlg; }
			set { CheckPropertyChanged("fili_ztlg", ref _fili_ztlg, ref value); }
		}
	}
}
