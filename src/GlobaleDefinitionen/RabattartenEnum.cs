namespace GlobaleDefinitionen
{
	/// <summary>
	/// The discount kinds of a purchase condition (akek_key_raba) that the extra discounts use.
	/// </summary>
	public enum RabattartenEnum : short
	{
		Artikelrabatt = 1,
		Auftragsrabatt = 2
	}
}
