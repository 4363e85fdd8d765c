/*
 * Carries the values from which a BuchungWareneingang and its single position are built. It holds
 * the article, the server parameters, prices, keys and a quantity, and all of them can be set
 * after construction. Two instances are equal when all sixteen values match. The hash code is
 * built from the same sixteen values, so equal objects hash alike.
 */
using System;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Buchungen
{
    public class WareneingangParameter : IEquatable<WareneingangParameter>
    {
        #region Eigenschaften

        /// <summary>
        /// Artikel is a public field, not a property. It is compared through its own Equals, so
        /// reference identity decides unless ArtikelSuche overrides Equals.
        /// </summary>
        public ArtikelSuche Artikel;

        public ServerParameter ServerParameter { get; set; }

        public short LfdNr { get; set; }

        public decimal EkNetto { get; set; }

        public decimal EkBrutto { get; set; }

        public decimal VkSoll { get; set; }

        public decimal EkKosten { get; set; }

        public int? KeyVert { get; set; }

        public int? KeyAkez { get; set; }

        public int KeyFili { get; set; }

        public int BestNr { get; set; }

        public decimal VkAkt { get; set; }

        public int PosRef { get; set; }

        public DateTime? EingangsDatum { get; set; }

        public string OrderNr { get; set; }

        public int Menge { get; set; }

        #endregion

        #region IEquatable-Implementierung

        /// <summary>
        /// Decimals compare by value, so an EkNetto of 1.0 equals one of 1.00. Nullable keys and
        /// EingangsDatum count as equal when both are null, and OrderNr is compared ordinally with
        /// null equal to null.
        /// </summary>
        public bool Equals(WareneingangParameter other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;

            return Equals(Artikel, other.Artikel) &&
                   Equals(ServerParameter, other.ServerParameter) &&
                   LfdNr == other.LfdNr &&
                   EkNetto == other.EkNetto &&
                   EkBrutto == other.EkBrutto &&
                   VkSoll == other.VkSoll &&
                   EkKosten == other.EkKosten &&
                   KeyVert == other.KeyVert &&
                   KeyAkez == other.KeyAkez &&
                   KeyFili == other.KeyFili &&
                   BestNr == other.BestNr &&
                   VkAkt == other.VkAkt &&
                   PosRef == other.PosRef &&
                   EingangsDatum.Equals(other.EingangsDatum) &&
                   string.Equals(OrderNr, other.OrderNr) &&
                   Menge == other.Menge;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Requires exactly the same runtime type, so an instance of a derived class is never
            // equal to a plain WareneingangParameter.
            if (obj.GetType() != GetType())
                return false;
            return Equals((WareneingangParameter)obj);
        }

        /// <summary>
        /// Every value feeds the hash, so no value may change while the object is a key in a hashed
        /// collection, or it will not be found there again.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // A null Artikel, ServerParameter or OrderNr contributes 0. The unchecked block
                // lets the repeated multiplication wrap on overflow instead of throwing.
                int hashCode = (Artikel != null ? Artikel.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ServerParameter != null ? ServerParameter.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ LfdNr.GetHashCode();
                hashCode = (hashCode * 397) ^ EkNetto.GetHashCode();
                hashCode = (hashCode * 397) ^ EkBrutto.GetHashCode();
                hashCode = (hashCode * 397) ^ VkSoll.GetHashCode();
                hashCode = (hashCode * 397) ^ EkKosten.GetHashCode();
                hashCode = (hashCode * 397) ^ KeyVert.GetHashCode();
                hashCode = (hashCode * 397) ^ KeyAkez.GetHashCode();
                // Int fields are XORed in directly. For example, a running value of 2 with KeyFili
                // 5 gives 2 * 397 ^ 5 = 794 ^ 5 = 799.
                hashCode = (hashCode * 397) ^ KeyFili;
                hashCode = (hashCode * 397) ^ BestNr;
                hashCode = (hashCode * 397) ^ VkAkt.GetHashCode();
                hashCode = (hashCode * 397) ^ PosRef;
                hashCode = (hashCode * 397) ^ EingangsDatum.GetHashCode();
                hashCode = (hashCode * 397) ^ (OrderNr != null ? OrderNr.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Menge;
                return hashCode;
            }
        }

        /// <summary>
        /// Uses the static object.Equals, which returns true for two nulls or the same reference
        /// and false when only one side is null. Otherwise it calls the overridden Equals.
        /// </summary>
        public static bool operator ==(WareneingangParameter left, WareneingangParameter right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(WareneingangParameter left, WareneingangParameter right)
        {
            return !Equals(left, right);
        }
        #endregion
    }
}
