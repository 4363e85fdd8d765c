using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// The result of a call that returns a value: the value on success, else the error text.
	/// </summary>
	[DataContract]
	public class Ergebnis<T>
	{
		[DataMember]
		public bool IstErfolgreich { get; private set; }

		[DataMember]
		public T Wert { get; private set; }

		[DataMember]
		public string Fehlermeldung { get; private set; }

		public static Ergebnis<T> Erfolg(T wert)
		{
			return new Ergebnis<T> { IstErfolgreich = true, Wert = wert };
		}

		public static Ergebnis<T> UnerwarteterFehler(string fehlermeldung)
		{
			return new Ergebnis<T> { IstErfolgreich = false, Fehlermeldung = fehlermeldung };
		}
	}
}
