using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// One article size of a branch move. Two positions are equal when all their values are equal,
	/// so that duplicates can be removed with Distinct.
	/// </summary>
	public class BuchungFilialverschiebungPosition : IEquatable<BuchungFilialverschiebungPosition>
	{
		public int VonKeyFiliale { get; set; }

		public int AnKeyFiliale { get; set; }

		public DateTime Buchungsdatum { get; set; }

		public int KeyAgru { get; set; }

		public byte KeyAaus { get; set; }

		public int Menge { get; set; }

		public byte PosRef { get; set; }

		public bool Equals(BuchungFilialverschiebungPosition andere)
		{
			if (ReferenceEquals(andere, null))
			{
				return false;
			}
			return VonKeyFiliale == andere.VonKeyFiliale &&
				   AnKeyFiliale == andere.AnKeyFiliale &&
				   Buchungsdatum == andere.Buchungsdatum &&
				   KeyAgru == andere.KeyAgru &&
				   KeyAaus == andere.KeyAaus &&
				   Menge == andere.Menge &&
				   PosRef == andere.PosRef;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as BuchungFilialverschiebungPosition);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int hash = VonKeyFiliale;
				hash = hash * 397 ^ AnKeyFiliale;
				hash = hash * 397 ^ Buchungsdatum.GetHashCode();
				hash = hash * 397 ^ KeyAgru;
				hash = hash * 397 ^ KeyAaus;
				hash = hash * 397 ^ Menge;
				hash = hash * 397 ^ PosRef;
				return hash;
			}
		}
	}
}
