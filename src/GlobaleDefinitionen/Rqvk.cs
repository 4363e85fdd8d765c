/*
 * Holds one Rqvk record as settable properties on AbbildungBasis, including two decimal amounts
 * and a currency string. It implements IEquatable<Rqvk>, so typed comparisons go straight to
 * Equals(Rqvk) without boxing or type checks. Equals(object) adds an exact-type check before
 * delegating. GetHashCode mixes all twenty-three properties in a fixed order to match Equals. The
 * identity map is null, and the identifier, key and label are empty strings.
 */
namespace GlobaleDefinitionen
{
	using System;
	using System.Collections.Generic;

	public class Rqvk : AbbildungBasis, IEquatable<Rqvk>
	{
		public byte Mandant { get; set; }
		public byte rqvk_mandant { get; set; }
		public int rqvk_key_rqvk { get; set; }
		public int? rqvk_id { get; set; }
		public int rqvk_amount { get; set; }
		public DateTime? rqvk_date { get; set; }
		public int? rqvk_shop { get; set; }
		public string rqvk_shop_gln { get; set; }
		public string rqvk_gtin { get; set; }
		public string rqvk_articlenumber { get; set; }
		public string rqvk_inputsize { get; set; }
		public string rqvk_user { get; set; }
		public string rqvk_sender_id { get; set; }
		public int rqvk_key_agru { get; set; }
		public byte rqvk_key_aaus { get; set; }
		public int rqvk_key_fili { get; set; }
		public byte rqvk_pos_ref { get; set; }
		/// <summary>
		/// rqvk_vkakt and rqvk_vkist are compared by decimal value, so 1.0m and 1.00m are equal,
		/// and decimal.GetHashCode gives them the same hash.
		/// </summary>
		public decimal rqvk_vkakt { get; set; }
		public decimal rqvk_vkist { get; set; }
		public string rqvk_waehrung { get; set; }
		public bool rqvk_erfolgreich_gebucht { get; set; }
		public string rqvk_error { get; set; }
		public DateTime rqvk_editdat { get; set; }

        /// <summary>
        /// Returns null as the identity map instead of naming rqvk_key_rqvk.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
		{
			return null;
        }
		/// <summary>
		/// Kennzeichen, Schluessel and Bezeichnung return string.Empty for every instance, whatever
		/// the record's data.
		/// </summary>
		public override IComparable Kennzeichen
		{
			get { return string.Empty;}
		}

		public override object Schluessel
		{
			get { return string.Empty;}
		} 

		public override string Bezeichnung
		{
			get { return string.Empty;}
		}

        /// <summary>
        /// Being public, this overload checks null and reference identity itself. A null argument
        /// gives false, and the same reference gives true without comparing fields.
        /// </summary>
        public bool Equals(Rqvk other)
		{
			if (ReferenceEquals(null, other))
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}
			// This overload checks no runtime type, so it compares the twenty-three properties of
			// any Rqvk, including derived instances. Strings use the static string.Equals, where
			// two nulls match.
			return Mandant == other.Mandant && rqvk_amount == other.rqvk_amount && string.Equals(rqvk_articlenumber, other.rqvk_articlenumber) && rqvk_date.Equals(other.rqvk_date) && rqvk_editdat.Equals(other.rqvk_editdat) && rqvk_erfolgreich_gebucht == other.rqvk_erfolgreich_gebucht && string.Equals(rqvk_error, other.rqvk_error) && string.Equals(rqvk_gtin, other.rqvk_gtin) && rqvk_id == other.rqvk_id && string.Equals(rqvk_inputsize, other.rqvk_inputsize) && rqvk_key_aaus == other.rqvk_key_aaus && rqvk_key_agru == other.rqvk_key_agru && rqvk_key_fili == other.rqvk_key_fili && rqvk_key_rqvk == other.rqvk_key_rqvk && rqvk_mandant == other.rqvk_mandant && rqvk_pos_ref == other.rqvk_pos_ref && string.Equals(rqvk_sender_id, other.rqvk_sender_id) && rqvk_shop == other.rqvk_shop && string.Equals(rqvk_shop_gln, other.rqvk_shop_gln) && string.Equals(rqvk_user, other.rqvk_user) && rqvk_vkakt == other.rqvk_vkakt && rqvk_vkist == other.rqvk_vkist && string.Equals(rqvk_waehrung, other.rqvk_waehrung);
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
			// An exact runtime-type match is required before the typed overload runs, so through
			// this path a derived instance never equals a plain Rqvk.
			if (obj.GetType() != GetType())
			{
				return false;
			}
			return Equals((Rqvk) obj);
		}

        /// <summary>
        /// Covers the same twenty-three properties as Equals, so equal records hash equally. A
        /// record must stay unchanged while it is a key in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
		{
            unchecked
            {
				// Each step multiplies by 397 under unchecked, which wraps on overflow, and XORs
				// in the next value. Example: Mandant 1 and rqvk_amount 2 give 397, then 397 ^ 2 =
				// 399.
				int hashCode = Mandant.GetHashCode();
				hashCode = (hashCode * 397) ^ rqvk_amount;
				hashCode = (hashCode * 397) ^ (rqvk_articlenumber != null ? rqvk_articlenumber.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqvk_date.GetHashCode();
				hashCode = (hashCode * 397) ^ rqvk_editdat.GetHashCode();
				hashCode = (hashCode * 397) ^ rqvk_erfolgreich_gebucht.GetHashCode();
				// Null strings contribute 0 through the explicit check, and null nullable fields
				// contribute 0 through Nullable.GetHashCode.
				hashCode = (hashCode * 397) ^ (rqvk_error != null ? rqvk_error.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqvk_gtin != null ? rqvk_gtin.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqvk_id.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqvk_inputsize != null ? rqvk_inputsize.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqvk_key_aaus.GetHashCode();
				hashCode = (hashCode * 397) ^ rqvk_key_agru;
				hashCode = (hashCode * 397) ^ rqvk_key_fili;
				hashCode = (hashCode * 397) ^ rqvk_key_rqvk;
				hashCode = (hashCode * 397) ^ rqvk_mandant.GetHashCode();
				hashCode = (hashCode * 397) ^ rqvk_pos_ref.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqvk_sender_id != null ? rqvk_sender_id.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqvk_shop.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqvk_shop_gln != null ? rqvk_shop_gln.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqvk_user != null ? rqvk_user.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqvk_vkakt.GetHashCode();
				hashCode = (hashCode * 397) ^ rqvk_vkist.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqvk_waehrung != null ? rqvk_waehrung.GetHashCode() : 0);
				return hashCode;
			}
        }
    }
}
