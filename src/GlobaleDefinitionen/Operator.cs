namespace GlobaleDefinitionen
{
	/// <summary>
	/// The comparison operators of a Filterkriterium. Any other SQL comparison operator may be
	/// given as it is written, e.g. "=" or "&gt;".
	/// </summary>
	public static class Operator
	{
		public const string Gleich = "=";
		public const string IstNull = "IS NULL";
		public const string SelectIn = "IN";
	}
}
