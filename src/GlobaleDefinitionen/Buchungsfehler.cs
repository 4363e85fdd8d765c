using System;

namespace GlobaleDefinitionen
{
	/// <summary>
	/// A booking that was refused; Fehler holds the messages of the refusal.
	/// </summary>
	public class Buchungsfehler : Exception
	{
		public Buchungsfehler(string fehlermeldung)
			: this(new FehlerObjekt(fehlermeldung))
		{
		}

		public Buchungsfehler(FehlerObjekt fehler)
			: base(fehler.Fehlermeldung())
		{
			Fehler = fehler;
		}

		public FehlerObjekt Fehler { get; private set; }
	}
}
