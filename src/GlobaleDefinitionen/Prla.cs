/*
 * Maps one price-tier group row, identified by client and group code; the label, editor number and
 * edit time are plain data.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Price-tier group (dbo.prla).
	/// </summary>
	public class Prla : AbbildungBasis
	{
		private Byte _prla_mandant;
		private String _prla_prlg;
		private String _prla_bez;
		private Int16 _prla_editor;
		/// <summary>
		/// Not nullable, so an edit time that was never set reads as DateTime.MinValue rather than
		/// null.
		/// </summary>
		private DateTime _prla_editdat;

		protected override Dictionary<String, Object> _ErmittleID()
		{
			// The group code prla_prlg is text and part of the key; Prlp rows carry the same code
			// in prlp_prlg.
			return ErzeugeID(new object[] {"prla_mandant", prla_mandant, "prla_prlg", prla_prlg});
		}

		public Byte prla_mandant
		{
			get { return _prla_mandant; }
			set { CheckPropertyChanged("prla_mandant", ref _prla_mandant, ref value); }
		}

		public String prla_prlg
		{
			get { return _prla_prlg; }
			set { CheckPropertyChanged("prla_prlg", ref _prla_prlg, ref value); }
		}

		public String prla_bez
		{
			get { return _prla_bez; }
			set { CheckPropertyChanged("prla_bez", ref _prla_bez, ref value); }
		}

		public Int16 prla_editor
		{
			get { return _prla_editor; }
			set { CheckPropertyChanged("prla_editor", ref _prla_editor, ref value); }
		}

		public DateTime prla_editdat
		{
			get { return _prla_editdat; }
			set { CheckPropertyChanged("prla_editdat", ref _prla_editdat, ref value); }
		}
	}
}

