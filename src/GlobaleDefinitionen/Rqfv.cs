/*
 * Holds one rqfv record with source and target branch, article key and position reference besides
 * the shop and article data, and gives it value equality. The typed Equals is public through
 * IEquatable and handles null and same-reference arguments itself; Equals(object) adds an exact
 * type check and delegates to it. The hash combines exactly the fields that Equals compares, so
 * equal records hash alike.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
namespace GlobaleDefinitionen
{
	public class Rqfv : AbbildungBasis, IEquatable<Rqfv>
	{
		/// <summary>
		/// Separate from rqfv_mandant; both are compared.
		/// </summary>
		public byte Mandant { get; set; }

		public byte rqfv_mandant { get; set; }

		public Int32 rqfv_key_rqfv { get; set; }

		public Int32? rqfv_id { get; set; }

		public Int32 rqfv_amount { get; set; }

		public DateTime? rqfv_date { get; set; }

		public Int32? rqfv_shop { get; set; }

		public String rqfv_shop_gln { get; set; }

		public String rqfv_gtin { get; set; }

		public String rqfv_articlenumber { get; set; }

		public String rqfv_inputsize { get; set; }

		public String rqfv_user { get; set; }

		public Int32? rqfv_from_shop { get; set; }

		public String rqfv_from_shop_gln { get; set; }

		public String rqfv_sender_id { get; set; }

		public Int32 rqfv_key_agru { get; set; }

		public Byte rqfv_key_aaus { get; set; }

		public Int32 rqfv_key_fili_von { get; set; }

		public Int32 rqfv_key_fili_an { get; set; }

		public Byte rqfv_pos_ref { get; set; }

		public Boolean rqfv_erfolgreich_gebucht { get; set; }

		public DateTime rqfv_editdat { get; set; }

		public String rqfv_error { get; set; }

		/// <summary>
		/// Produces no ID dictionary.
		/// </summary>
		protected override Dictionary<String, Object> _ErmittleID()
		{
			return null;
		}

		/// <summary>
		/// All three identity members return the empty string whatever the field values are.
		/// </summary>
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
		/// Collections that use the default equality comparer, such as HashSet or List.Contains,
		/// call this overload directly.
		/// </summary>
		public bool Equals(Rqfv other)
		{
			if (ReferenceEquals(null, other))
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Every field is compared, in a different order than declared, which does not change
			// the result. Strings compare ordinally, and nullable ints such as rqfv_shop match
			// when both are null.
			return Mandant == other.Mandant && rqfv_amount == other.rqfv_amount &&
			       String.Equals(rqfv_articlenumber, other.rqfv_articlenumber) && rqfv_date.Equals(other.rqfv_date) &&
			       rqfv_editdat.Equals(other.rqfv_editdat) && rqfv_erfolgreich_gebucht == other.rqfv_erfolgreich_gebucht &&
			       String.Equals(rqfv_error, other.rqfv_error) && rqfv_from_shop == other.rqfv_from_shop &&
			       String.Equals(rqfv_from_shop_gln, other.rqfv_from_shop_gln) && String.Equals(rqfv_gtin, other.rqfv_gtin) &&
			       rqfv_id == other.rqfv_id && String.Equals(rqfv_inputsize, other.rqfv_inputsize) &&
			       rqfv_key_aaus == other.rqfv_key_aaus && rqfv_key_agru == other.rqfv_key_agru &&
			       rqfv_key_fili_an == other.rqfv_key_fili_an && rqfv_key_fili_von == other.rqfv_key_fili_von &&
			       rqfv_key_rqfv == other.rqfv_key_rqfv && rqfv_mandant == other.rqfv_mandant &&
			       rqfv_pos_ref == other.rqfv_pos_ref && String.Equals(rqfv_sender_id, other.rqfv_sender_id) &&
			       rqfv_shop == other.rqfv_shop && String.Equals(rqfv_shop_gln, other.rqfv_shop_gln) &&
			       String.Equals(rqfv_user, other.rqfv_user);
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

			// A subclass instance with equal fields is not equal to an Rqfv.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((Rqfv) obj);
		}

		public override int GetHashCode()
		{
			// Wraps on overflow. Each step is hash*397 XOR the next field, starting from Mandant;
			// for example, Mandant 2 and amount 3 give 794 ^ 3 = 793.
			unchecked
			{
				var hashCode = Mandant.GetHashCode();
				hashCode = (hashCode * 397) ^ rqfv_amount;
				hashCode = (hashCode * 397) ^ (rqfv_articlenumber != null ? rqfv_articlenumber.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqfv_date.GetHashCode();
				hashCode = (hashCode * 397) ^ rqfv_editdat.GetHashCode();
				hashCode = (hashCode * 397) ^ rqfv_erfolgreich_gebucht.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqfv_error != null ? rqfv_error.GetHashCode() : 0);
				// Nullable values hash to 0 when empty, matching the 0 used for null strings.
				hashCode = (hashCode * 397) ^ rqfv_from_shop.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqfv_from_shop_gln != null ? rqfv_from_shop_gln.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqfv_gtin != null ? rqfv_gtin.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqfv_id.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqfv_inputsize != null ? rqfv_inputsize.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqfv_key_aaus.GetHashCode();
				// Int keys are XORed in directly, which equals their GetHashCode.
				hashCode = (hashCode * 397) ^ rqfv_key_agru;
				hashCode = (hashCode * 397) ^ rqfv_key_fili_an;
				hashCode = (hashCode * 397) ^ rqfv_key_fili_von;
				hashCode = (hashCode * 397) ^ rqfv_key_rqfv;
				hashCode = (hashCode * 397) ^ rqfv_mandant.GetHashCode();
				hashCode = (hashCode * 397) ^ rqfv_pos_ref.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqfv_sender_id != null ? rqfv_sender_id.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqfv_shop.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqfv_shop_gln != null ? rqfv_shop_gln.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqfv_user != null ? rqfv_user.GetHashCode() : 0);
				return hashCode;
			}
		}
	}
}
