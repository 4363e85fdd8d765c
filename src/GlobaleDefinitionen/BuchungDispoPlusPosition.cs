/*
 * One branch row of a positive disposition booking, as plain data. The Ek-prefixed amounts, Kurs
 * and the Vk prices are non-nullable decimals that read 0 when unset. FsAnzahl, FsMenge,
 * KeyFiliLieferung, KeyPrak, KeyAkez and Valuta are nullable and may stay empty.
 */
namespace GlobaleDefinitionen
{
	public class BuchungDispoPlusPosition : IBuchungDispoPlusPosition
	{
		public int KeyFili { get; set; }

		public byte PosRef { get; set; }

		public decimal Menge { get; set; }

		public decimal EkLief { get; set; }

		public decimal Kurs { get; set; }

		public decimal EkBrutto { get; set; }

		public decimal EkKosten { get; set; }

		public decimal EkNetto { get; set; }

		public decimal VkAktBrutto { get; set; }

		public decimal VkSollBrutto { get; set; }

		public string FsName { get; set; }

		public int? FsAnzahl { get; set; }

		public int? FsMenge { get; set; }

		public string FsBez { get; set; }

		public string FsEan { get; set; }

		public string Referenz { get; set; }

		public int? KeyFiliLieferung { get; set; }

		public int? KeyPrak { get; set; }

		public int? KeyAkez { get; set; }

		public int? Valuta { get; set; }
	}
}
