using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen.Buchungen
{
	/// <summary>
	/// Books one booking: builds the procedure's parameters from the booking, runs the executor,
	/// completes the result and, on success, does the closing work. Errors the executor returns
	/// are raised as Buchungsfehler, so they reach the caller's FehlerObjekt.
	/// </summary>
	public abstract class BucherBasis<TBuchung, TParameter, TErgebnis, TAusfuehrer> : IBucher
		where TBuchung : class, IBuchung
		where TParameter : class
		where TErgebnis : class, IBuchungsergebnis, new()
		where TAusfuehrer : ISpAusfuehrer<TParameter, TErgebnis>
	{
		protected TBuchung _Buchung;
		protected TParameter _Buchungsparameter;
		protected TErgebnis _Buchungsergebnis;
		protected TAusfuehrer _SpAusfuehrer;

		protected BucherBasis(TBuchung buchung)
		{
			_Buchung = buchung;
		}

		protected BucherBasis(TBuchung buchung, TParameter buchungsparameter, TAusfuehrer spAusfuehrer)
			: this(buchung)
		{
			_Buchungsparameter = buchungsparameter;
			_SpAusfuehrer = spAusfuehrer;
		}

		public IBuchungsergebnis Buchungsergebnis
		{
			get { return _Buchungsergebnis; }
		}

		public abstract void InitialisiereBucher(IDbZugriff dbZugriff);

		public void Buche()
		{
			_Buche();
			_FuehreAbschlussarbeitenAus();
		}

		protected virtual void _Buche()
		{
			_FuehreSpAus();
		}

		protected void _FuehreSpAus()
		{
			_ErzeugeBuchungsparameter();
			_Buchungsergebnis = _SpAusfuehrer.Execute(_Buchung.Parameter, _Buchungsparameter);
			_ErweitereBuchungsergebnis();
			if (_Buchungsergebnis.Buchungsfehler != null && _Buchungsergebnis.Buchungsfehler.HatFehler())
			{
				throw new Buchungsfehler(_Buchungsergebnis.Buchungsfehler);
			}
		}

		protected abstract void _ErzeugeBuchungsparameter();

		protected virtual void _ErweitereBuchungsergebnis()
		{
			if (_Buchungsergebnis == null)
			{
				_Buchungsergebnis = new TErgebnis { Buchungsfehler = new FehlerObjekt() };
			}
		}

		protected virtual void _FuehreAbschlussarbeitenAus()
		{
		}
	}
}
