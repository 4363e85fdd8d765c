/*
 * Holds one Rqte record as plain settable properties on top of AbbildungBasis and gives it value
 * equality. Two instances are equal when their runtime types match and all eighteen properties
 * match. The hash code mixes the same eighteen values in a fixed order, so it agrees with Equals.
 * The identity, key and label members do not read the properties: they return null or empty
 * strings.
 */
namespace GlobaleDefinitionen
{
  using System;
  using System.Collections.Generic;

  public class Rqte : AbbildungBasis
	{
		public byte Mandant { get; set; }
		public byte rqte_mandant { get; set; }
		public int rqte_key_rqte { get; set; }
		public int? rqte_id { get; set; }
		public int rqte_amount { get; set; }
		public DateTime? rqte_date { get; set; }
		public int? rqte_shop { get; set; }
		public string rqte_shop_gln { get; set; }
		public string rqte_gtin { get; set; }
		public string rqte_articlenumber { get; set; }
		public string rqte_inputsize { get; set; }
		public string rqte_user { get; set; }
		public int? rqte_fromshop { get; set; }
		public string rqte_fromshop_gln { get; set; }
		public string rqte_sender_id { get; set; }
		public bool rqte_erfolgreich_gebucht { get; set; }
		public string rqte_error { get; set; }
		public DateTime rqte_editdat { get; set; }

        /// <summary>
        /// Returns null as the identity map. Rqts, by contrast, builds one from its key column.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
		{
			return null;
        }
		/// <summary>
		/// Kennzeichen, Schluessel and Bezeichnung all return string.Empty, so every Rqte reports
		/// the same identifier, key and label whatever its data.
		/// </summary>
		public override IComparable Kennzeichen
		{
			get { return string.Empty; }
		}

		public override object Schluessel
		{
			get { return string.Empty; } 
		}

		public override string Bezeichnung
		{
			get { return string.Empty; }
		}

        /// <summary>
        /// Compares every property. The static string.Equals treats two nulls as equal, and the
        /// nullable date matches when both sides are null or hold the same value. It reads other
        /// without a null check, and Equals(object) calls it only after ruling out null.
        /// </summary>
        protected bool Equals(Rqte other)
		{
			return Mandant == other.Mandant && rqte_amount == other.rqte_amount && string.Equals(rqte_articlenumber, other.rqte_articlenumber) && rqte_date.Equals(other.rqte_date) && rqte_editdat.Equals(other.rqte_editdat) && rqte_erfolgreich_gebucht == other.rqte_erfolgreich_gebucht && string.Equals(rqte_error, other.rqte_error) && rqte_fromshop == other.rqte_fromshop && string.Equals(rqte_fromshop_gln, other.rqte_fromshop_gln) && string.Equals(rqte_gtin, other.rqte_gtin) && rqte_id == other.rqte_id && string.Equals(rqte_inputsize, other.rqte_inputsize) && rqte_key_rqte == other.rqte_key_rqte && rqte_mandant == other.rqte_mandant && string.Equals(rqte_sender_id, other.rqte_sender_id) && rqte_shop == other.rqte_shop && string.Equals(rqte_shop_gln, other.rqte_shop_gln) && string.Equals(rqte_user, other.rqte_user);
		}

        public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Requires the exact runtime type, so a derived instance never equals a plain Rqte
			// even when every property matches, and the comparison stays symmetric.
			if (obj.GetType() != GetType()) return false;
			return Equals((Rqte) obj);
		}

        /// <summary>
        /// Mixes the same eighteen properties that Equals compares, so equal objects hash equally.
        /// Because all of them are settable, an instance must stay unchanged while it is a key in a
        /// hash-based collection.
        /// </summary>
        public override int GetHashCode()
		{
            // Each step multiplies by 397 and XORs in the next value, and unchecked lets the
            // multiplication wrap on overflow instead of throwing. Example: Mandant 1 and
            // rqte_amount 5 give 1*397 = 397, then 397 ^ 5 = 392.
            unchecked
            {
				int hashCode = Mandant.GetHashCode();
				hashCode = (hashCode * 397) ^ rqte_amount;
				// A null string contributes 0, and so does a null nullable field through
				// Nullable.GetHashCode.
				hashCode = (hashCode * 397) ^ (rqte_articlenumber != null ? rqte_articlenumber.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqte_date.GetHashCode();
				hashCode = (hashCode * 397) ^ rqte_editdat.GetHashCode();
				hashCode = (hashCode * 397) ^ rqte_erfolgreich_gebucht.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqte_error != null ? rqte_error.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqte_fromshop.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqte_fromshop_gln != null ? rqte_fromshop_gln.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqte_gtin != null ? rqte_gtin.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqte_id.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqte_inputsize != null ? rqte_inputsize.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqte_key_rqte;
				hashCode = (hashCode * 397) ^ rqte_mandant.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqte_sender_id != null ? rqte_sender_id.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqte_shop.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqte_shop_gln != null ? rqte_shop_gln.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqte_user != null ? rqte_user.GetHashCode() : 0);
				return hashCode;
			}
        }
    }
}
