/*
 * Holds one rqbk record as plain auto-properties and gives it value equality over its fields. The
 * identity members of the base class return null or empty strings, so records differ only through
 * their field values, which Equals and GetHashCode compare.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
namespace GlobaleDefinitionen
{
	public class Rqbk : AbbildungBasis
	{
		/// <summary>
		/// Separate from rqbk_mandant; equality and the hash use both.
		/// </summary>
		public byte Mandant { get; set; }

		public byte rqbk_mandant { get; set; }

		public Int32 rqbk_key_rqbk { get; set; }

		public Int32? rqbk_id { get; set; }

		public Int32 rqbk_amount { get; set; }

		public DateTime? rqbk_date { get; set; }

		public Int32? rqbk_shop { get; set; }

		public String rqbk_shop_gln { get; set; }
		
		public String rqbk_gtin { get; set; }

		public String rqbk_articlenumber { get; set; }

		public String rqbk_inputsize { get; set; }

		public String rqbk_user { get; set; }

		public String rqbk_sender_id { get; set; }

		public Boolean rqbk_erfolgreich_gebucht { get; set; }

		public String rqbk_error { get; set; }

		public DateTime rqbk_editdat { get; set; }

		protected override Dictionary<String, Object> _ErmittleID()
		{
			return null;
		}

		public override IComparable Kennzeichen
		{
			get { return String.Empty; }
		}

		public override object Schluessel
		{
			get { return String.Empty; }
		}

		public override string Bezeichnung
		{
			get { return String.Empty; }
		}

		/// <summary>
		/// Needs a non-null argument, which Equals(object) guarantees. The static String.Equals
		/// compares ordinally, and nullable fields match when both are null or both hold the same
		/// value.
		/// </summary>
		protected bool Equals(Rqbk other)
		{
			return Mandant == other.Mandant && rqbk_amount == other.rqbk_amount &&
			       String.Equals(rqbk_articlenumber, other.rqbk_articlenumber) && rqbk_date.Equals(other.rqbk_date) &&
			       rqbk_editdat.Equals(other.rqbk_editdat) && rqbk_erfolgreich_gebucht == other.rqbk_erfolgreich_gebucht &&
			       String.Equals(rqbk_error, other.rqbk_error) && String.Equals(rqbk_gtin, other.rqbk_gtin) &&
			       rqbk_id == other.rqbk_id && String.Equals(rqbk_inputsize, other.rqbk_inputsize) &&
			       rqbk_key_rqbk == other.rqbk_key_rqbk && rqbk_mandant == other.rqbk_mandant &&
			       String.Equals(rqbk_sender_id, other.rqbk_sender_id) && rqbk_shop == other.rqbk_shop &&
			       String.Equals(rqbk_shop_gln, other.rqbk_shop_gln) && String.Equals(rqbk_user, other.rqbk_user);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			// Exact type check: a subclass instance is never equal to a plain Rqbk, even with
			// identical fields.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((Rqbk) obj);
		}

		public override int GetHashCode()
		{
			// The hash uses the same fields as Equals, so equal records hash alike. unchecked lets
			// the arithmetic wrap instead of throwing. Each step multiplies by 397 and XORs the
			// next field; for example, Mandant 1 and amount 5 give 397 ^ 5 = 392.
			unchecked
			{
				var hashCode = Mandant.GetHashCode();
				hashCode = (hashCode * 397) ^ rqbk_amount;
				hashCode = (hashCode * 397) ^ (rqbk_articlenumber != null ? rqbk_articlenumber.GetHashCode() : 0);
				// Nullable GetHashCode yields 0 for a missing value, the same as the null-string
				// branches.
				hashCode = (hashCode * 397) ^ rqbk_date.GetHashCode();
				hashCode = (hashCode * 397) ^ rqbk_editdat.GetHashCode();
				hashCode = (hashCode * 397) ^ rqbk_erfolgreich_gebucht.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqbk_error != null ? rqbk_error.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqbk_gtin != null ? rqbk_gtin.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqbk_id.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqbk_inputsize != null ? rqbk_inputsize.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqbk_key_rqbk;
				hashCode = (hashCode * 397) ^ rqbk_mandant.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqbk_sender_id != null ? rqbk_sender_id.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqbk_shop != null ? rqbk_shop.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqbk_shop_gln != null ? rqbk_shop_gln.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqbk_user != null ? rqbk_user.GetHashCode() : 0);
				return hashCode;
			}
		}
	}
}
