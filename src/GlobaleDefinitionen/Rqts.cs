/*
 * Holds one Rqts record as settable properties on AbbildungBasis with value equality over all
 * twenty properties and a matching hash code. Unlike the sibling record types, it reports an
 * identity map built from its key column rqts_key_rqts. The identifier, key and label members
 * still return empty strings.
 */
namespace GlobaleDefinitionen
{
  using System;
  using System.Collections.Generic;

  public class Rqts : AbbildungBasis
	{
		public byte Mandant { get; set; }
		public byte rqts_mandant { get; set; }
		public int rqts_key_rqts { get; set; }
		public int? rqts_id { get; set; }
		public int rqts_amount { get; set; }
		/// <summary>
		/// Non-nullable, unlike the date in Rqte and Rqvk, so an unset value is DateTime.MinValue
		/// rather than null.
		/// </summary>
		public DateTime rqts_date { get; set; }
		public int? rqts_shop { get; set; }
		public string rqts_shop_gln { get; set; }
		public string rqts_supplier_gln { get; set; }
		public string rqts_gtin { get; set; }
		public string rqts_articlenumber { get; set; }
		public string rqts_inputsize { get; set; }
		public string rqts_user { get; set; }
		public int? rqts_booking { get; set; }
		public int? rqts_from_shop { get; set; }
		public string rqts_from_shop_gln { get; set; }
		public string rqts_sender_id { get; set; }
		public bool rqts_erfolgreich_gebucht { get; set; }
		public string rqts_error { get; set; }
		public DateTime rqts_editdat { get; set; }

        /// <summary>
        /// Passes the column name rqts_key_rqts and the current key value to ErzeugeID, so the
        /// identity map follows whatever key the instance holds at the time of the call.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
		{
			return ErzeugeID("rqts_key_rqts", this.rqts_key_rqts);
        }
		/// <summary>
		/// Kennzeichen, Schluessel and Bezeichnung ignore the record's data and all return
		/// string.Empty.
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
        /// Compares all twenty properties. Strings go through the static string.Equals, where two
        /// nulls match, and DateTime.Equals compares ticks only, so the same instant with a
        /// different Kind still counts as equal. There is no null check on other, and
        /// Equals(object) filters null before calling it.
        /// </summary>
        protected bool Equals(Rqts other)
		{
            return Mandant == other.Mandant && rqts_amount == other.rqts_amount && string.Equals(rqts_articlenumber, other.rqts_articlenumber) && rqts_booking == other.rqts_booking && rqts_date.Equals(other.rqts_date) && rqts_editdat.Equals(other.rqts_editdat) && rqts_erfolgreich_gebucht == other.rqts_erfolgreich_gebucht && string.Equals(rqts_error, other.rqts_error) && rqts_from_shop == other.rqts_from_shop && string.Equals(rqts_from_shop_gln, other.rqts_from_shop_gln) && string.Equals(rqts_gtin, other.rqts_gtin) && rqts_id == other.rqts_id && string.Equals(rqts_inputsize, other.rqts_inputsize) && rqts_key_rqts == other.rqts_key_rqts && rqts_mandant == other.rqts_mandant && string.Equals(rqts_sender_id, other.rqts_sender_id) && rqts_shop == other.rqts_shop && string.Equals(rqts_shop_gln, other.rqts_shop_gln) && string.Equals(rqts_supplier_gln, other.rqts_supplier_gln) && string.Equals(rqts_user, other.rqts_user);
		}

        public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// An exact runtime-type match is required, so a derived instance never equals a plain
			// Rqts.
			if (obj.GetType() != GetType()) return false;
			return Equals((Rqts) obj);
		}

        /// <summary>
        /// Uses the same twenty properties as Equals, so equal objects get equal hashes. Changing
        /// any property while the instance sits in a hash-based collection moves it to a different
        /// hash.
        /// </summary>
        public override int GetHashCode()
		{
            // unchecked lets each multiply-by-397 wrap around instead of throwing. Example:
            // Mandant 2 and rqts_amount 3 give 2*397 = 794, then 794 ^ 3 = 793.
            unchecked
            {
				int hashCode = Mandant.GetHashCode();
				hashCode = (hashCode * 397) ^ rqts_amount;
				hashCode = (hashCode * 397) ^ (rqts_articlenumber != null ? rqts_articlenumber.GetHashCode() : 0);
				// rqts_booking and the other nullable ints contribute 0 when null, just as null
				// strings do through the explicit check.
				hashCode = (hashCode * 397) ^ rqts_booking.GetHashCode();
				hashCode = (hashCode * 397) ^ rqts_date.GetHashCode();
				hashCode = (hashCode * 397) ^ rqts_editdat.GetHashCode();
				hashCode = (hashCode * 397) ^ rqts_erfolgreich_gebucht.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqts_error != null ? rqts_error.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqts_from_shop.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqts_from_shop_gln != null ? rqts_from_shop_gln.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqts_gtin != null ? rqts_gtin.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqts_id.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqts_inputsize != null ? rqts_inputsize.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqts_key_rqts;
				hashCode = (hashCode * 397) ^ rqts_mandant.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqts_sender_id != null ? rqts_sender_id.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqts_shop.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqts_shop_gln != null ? rqts_shop_gln.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqts_supplier_gln != null ? rqts_supplier_gln.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqts_user != null ? rqts_user.GetHashCode() : 0);
				return hashCode;
			}
        }
    }
}
