/*
 * SQL comparison keywords kept as constants; IstNull takes no right-hand value, and SelectIn
 * expects a list.
 */
namespace GlobaleDefinitionen
{
	public static class Operator
	{
		public const string Gleich = "=";
		public const string GroesserAls = ">";
		public const string GroesserGleich = ">=";
		public const string KleinerGleich = "<=";
		public const string Like = "LIKE";
		public const string IstNull = "IS NULL";
		public const string SelectIn = "IN";
	}
}
