/*
 * Maps one option row: client and option number identify it, and the setting's value is kept as
 * text whatever its kind.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Option record (dbo.opti): the value of one numbered setting of a client.
	/// </summary>
	public class Opti : AbbildungBasis
	{
		private Byte _opti_mandant;
		/// <summary>
		/// Int16, so option numbers range from -32768 to 32767.
		/// </summary>
		private Int16 _opti_option;
		private String _opti_wert;

		protected override Dictionary<String, Object> _ErmittleID()
		{
			// Example: client 1 and option 12 give the key pairs opti_mandant=1 and
			// opti_option=12.
			return ErzeugeID(new object[] {"opti_mandant", opti_mandant, "opti_option", opti_option});
		}

		public Byte opti_mandant
		{
			get { return _opti_mandant; }
			set { CheckPropertyChanged("opti_mandant", ref _opti_mandant, ref value); }
		}

		public Int16 opti_option
		{
			get { return _opti_option; }
			set { CheckPropertyChanged("opti_option", ref _opti_option, ref value); }
		}

		public String opti_wert
		{
			get { return _opti_wert; }
			set { CheckPropertyChanged("opti_wert", ref _opti_wert, ref value); }
		}
	}
}
