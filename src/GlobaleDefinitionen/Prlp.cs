/*
 * Maps one price point: client, group code and a byte point key identify it, and the price is its
 * only data.
 */
using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// Price point of a price-point group (dbo.prlp).
	/// </summary>
	public class Prlp : AbbildungBasis
	{
		private Byte _prlp_mandant;
		private String _prlp_prlg;
		/// <summary>
		/// Byte, so one group can hold point keys 0 to 255.
		/// </summary>
		private Byte _prlp_key_prlp;
		/// <summary>
		/// Not nullable: a price that was never set reads as 0.
		/// </summary>
		private Decimal _prlp_preis;

		protected override Dictionary<String, Object> _ErmittleID()
		{
			// Example: client 1, group A and point 3 give the pairs prlp_mandant=1, prlp_prlg=A
			// and prlp_key_prlp=3.
			return ErzeugeID(new object[] {"prlp_mandant", prlp_mandant, "prlp_prlg", prlp_prlg, "prlp_key_prlp", prlp_key_prlp});
		}

		public Byte prlp_mandant
		{
			get { return _prlp_mandant; }
			set { CheckPropertyChanged("prlp_mandant", ref _prlp_mandant, ref value); }
		}

		public String prlp_prlg
		{
			get { return _prlp_prlg; }
			set { CheckPropertyChanged("prlp_prlg", ref _prlp_prlg, ref value); }
		}

		public Byte prlp_key_prlp
		{
			get { return _prlp_key_prlp; }
			set { CheckPropertyChanged("prlp_key_prlp", ref _prlp_key_prlp, ref value); }
		}

		public Decimal prlp_preis
		{
			get { return _prlp_preis; }
			set { CheckPropertyChanged("prlp_preis", ref _prlp_preis, ref value); }
		}
	}
}

