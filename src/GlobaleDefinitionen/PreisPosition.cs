using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// One price of an article size: the purchase price (Ek) and the sales price (Vk).
	/// </summary>
	public class PreisPosition
	{
		public Arek Ek { get; set; }

		public Arvk Vk { get; set; }

		public bool ReduziertePreiseKoennenReduziertWerden { get; set; }

		public DateTime? GueltigBis { get; set; }

		/// <summary>
		/// Gives the purchase and the sales price the same status, so both are saved alike.
		/// </summary>
		public void SetzeStatus(ElementStatus status)
		{
			if (Ek != null) Ek.Status = status;
			if (Vk != null) Vk.Status = status;
		}
	}
}

