using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The greatest length of a string column.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class StringLaengeAttribute : Attribute
	{
		public StringLaengeAttribute(int laenge)
		{
			Laenge = laenge;
		}

		public int Laenge { get; private set; }
	}
}
