namespace GlobaleDefinitionen
{
	/// <summary>
	/// The outcome of an action: a success, or a failure with the errors that caused it.
	/// </summary>
	public class Ergebnis
	{
		private Ergebnis(FehlerObjekt fehler)
		{
			Fehler = fehler;
		}

		public bool IstErfolgreich
		{
			get { return Fehler == null || !Fehler.HatFehler(); }
		}

		public FehlerObjekt Fehler { get; private set; }

		public static Ergebnis Erfolg()
		{
			return new Ergebnis(new FehlerObjekt());
		}

		public static Ergebnis Fehlschlag(FehlerObjekt fehler)
		{
			return new Ergebnis(fehler);
		}
	}
}
