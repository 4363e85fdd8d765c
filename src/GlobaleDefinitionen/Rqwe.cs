/*
 * Holds one Rqwe record as settable properties on AbbildungBasis, with three extra order and
 * delivery reference strings besides the shared fields. Equality requires the same runtime type
 * and all twenty properties to match, and the hash code mixes the same twenty values. The identity
 * map is null, and the identifier, key and label are empty strings.
 */
namespace GlobaleDefinitionen
{
  using System;
  using System.Collections.Generic;

  public class Rqwe : AbbildungBasis
	{
		public byte Mandant { get; set; }
		public byte rqwe_mandant { get; set; }
		public int rqwe_key_rqwe { get; set; }
		public int? rqwe_id { get; set; }
		public int rqwe_amount { get; set; }
		/// <summary>
		/// Non-nullable, so an unset value is DateTime.MinValue, not null.
		/// </summary>
		public DateTime rqwe_date { get; set; }
		public int? rqwe_shop { get; set; }
		public string rqwe_shop_gln { get; set; }
		public string rqwe_supplier_gln { get; set; }
		public string rqwe_gtin { get; set; }
		public string rqwe_articlenumber { get; set; }
		public string rqwe_inputsize { get; set; }
		public string rqwe_user { get; set; }
		public string rqwe_desadvnr { get; set; }
		public string rqwe_ordernr { get; set; }
		public string rqwe_supplier_ordernr { get; set; }
		public string rqwe_sender_id { get; set; }
		public bool rqwe_erfolgreich_gebucht { get; set; }
		public string rqwe_error { get; set; }
		public DateTime rqwe_editdat { get; set; }

        /// <summary>
        /// Returns null as the identity map. Only Rqts among these record types passes its key
        /// column to ErzeugeID.
        /// </summary>
        protected override Dictionary<string, object> _ErmittleID()
		{
			return null;
        }
		/// <summary>
		/// Kennzeichen, Schluessel and Bezeichnung return string.Empty, so no Rqwe distinguishes
		/// itself through these members.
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
        /// Compares all twenty properties. The static string.Equals matches two nulls, and
        /// DateTime.Equals compares ticks only, ignoring Kind. There is no null check on other, and
        /// Equals(object) rules out null first.
        /// </summary>
        protected bool Equals(Rqwe other)
		{
			return Mandant == other.Mandant && rqwe_amount == other.rqwe_amount && string.Equals(rqwe_articlenumber, other.rqwe_articlenumber) && rqwe_date.Equals(other.rqwe_date) && string.Equals(rqwe_desadvnr, other.rqwe_desadvnr) && rqwe_editdat.Equals(other.rqwe_editdat) && rqwe_erfolgreich_gebucht == other.rqwe_erfolgreich_gebucht && string.Equals(rqwe_error, other.rqwe_error) && string.Equals(rqwe_gtin, other.rqwe_gtin) && rqwe_id == other.rqwe_id && string.Equals(rqwe_inputsize, other.rqwe_inputsize) && rqwe_key_rqwe == other.rqwe_key_rqwe && rqwe_mandant == other.rqwe_mandant && string.Equals(rqwe_ordernr, other.rqwe_ordernr) && string.Equals(rqwe_sender_id, other.rqwe_sender_id) && rqwe_shop == other.rqwe_shop && string.Equals(rqwe_shop_gln, other.rqwe_shop_gln) && string.Equals(rqwe_supplier_gln, other.rqwe_supplier_gln) && string.Equals(rqwe_supplier_ordernr, other.rqwe_supplier_ordernr) && string.Equals(rqwe_user, other.rqwe_user);
		}

        public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Requires the exact runtime type, so a derived instance never equals a plain Rqwe,
			// and the comparison stays symmetric.
			if (obj.GetType() != GetType()) return false;
			return Equals((Rqwe) obj);
		}

        /// <summary>
        /// Mixes the same twenty properties Equals compares, so equal objects hash equally. Keep an
        /// instance unchanged while it is a key in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
		{
            unchecked
            {
				// unchecked lets the repeated multiply-by-397 wrap on overflow. Example: Mandant 3
				// and rqwe_amount 1 give 3*397 = 1191, then 1191 ^ 1 = 1190.
				int hashCode = Mandant.GetHashCode();
				hashCode = (hashCode * 397) ^ rqwe_amount;
				hashCode = (hashCode * 397) ^ (rqwe_articlenumber != null ? rqwe_articlenumber.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqwe_date.GetHashCode();
				// A null rqwe_desadvnr, like any null string here, contributes 0. A null rqwe_id
				// or rqwe_shop contributes 0 through Nullable.GetHashCode.
				hashCode = (hashCode * 397) ^ (rqwe_desadvnr != null ? rqwe_desadvnr.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqwe_editdat.GetHashCode();
				hashCode = (hashCode * 397) ^ rqwe_erfolgreich_gebucht.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqwe_error != null ? rqwe_error.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqwe_gtin != null ? rqwe_gtin.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqwe_id.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqwe_inputsize != null ? rqwe_inputsize.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqwe_key_rqwe;
				hashCode = (hashCode * 397) ^ rqwe_mandant.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqwe_ordernr != null ? rqwe_ordernr.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqwe_sender_id != null ? rqwe_sender_id.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ rqwe_shop.GetHashCode();
				hashCode = (hashCode * 397) ^ (rqwe_shop_gln != null ? rqwe_shop_gln.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqwe_supplier_gln != null ? rqwe_supplier_gln.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqwe_supplier_ordernr != null ? rqwe_supplier_ordernr.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (rqwe_user != null ? rqwe_user.GetHashCode() : 0);
				return hashCode;
			}
        }
    }
}
