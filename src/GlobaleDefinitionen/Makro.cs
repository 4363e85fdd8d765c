/*
 * Maps one macro row: client, user, form and name together identify it, and only the text value is
 * free data, so writing a new value under the same four keys addresses the same row.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Macro entry (dbo.makro): a text value a user of a client keeps per form and name.
	/// </summary>
	public class Makro : AbbildungBasis
	{
		private Byte _makro_mandant;
		private String _makro_user;
		private String _makro_formular;
		private String _makro_bezeichnung;
		private String _makro_wert;

		protected override Dictionary<String, Object> _ErmittleID()
		{
			// ErzeugeID takes an array of alternating column names and values, here in the order
			// mandant, user, form, name; makro_wert is left out, so changing it keeps the
			// identity.
			return ErzeugeID(new object[] {"makro_mandant", makro_mandant, "makro_user", makro_user, "makro_formular", makro_formular, "makro_bezeichnung", makro_bezeichnung});
		}

		public Byte makro_mandant
		{
			get { return _makro_mandant; }
			// Each setter passes its column name as text, and that text must stay equal to the
			// property name and to the name used in the key when anything is renamed.
			set { CheckPropertyChanged("makro_mandant", ref _makro_mandant, ref value); }
		}

		public String makro_user
		{
			get { return _makro_user; }
			set { CheckPropertyChanged("makro_user", ref _makro_user, ref value); }
		}

		public String makro_formular
		{
			get { return _makro_formular; }
			set { CheckPropertyChanged("makro_formular", ref _makro_formular, ref value); }
		}

		public String makro_bezeichnung
		{
			get { return _makro_bezeichnung; }
			set { CheckPropertyChanged("makro_bezeichnung", ref _makro_bezeichnung, ref value); }
		}

		public String makro_wert
		{
			get { return _makro_wert; }
			set { CheckPropertyChanged("makro_wert", ref _makro_wert, ref value); }
		}
	}
}
