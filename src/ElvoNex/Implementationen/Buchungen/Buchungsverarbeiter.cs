/*
 * Books a list of bookings one at a time through handlers from the factory and records booking
 * failures in the caller's error object instead of throwing. A failing booking is logged with its
 * user id and becomes an error entry, and the next booking still runs. Print jobs for the list are
 * created only if the error object shows no error afterwards. Each handler's result, from a failed
 * booking as well, is appended to BuchungsergebnisListe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;
using Implementationen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
	using GlobaleDefinitionen = global::GlobaleDefinitionen;
	public class Buchungsverarbeiter : IBuchungsverarbeiter
	{
		public Buchungsverarbeiter(IBucherFabrik bucherFabrik, IDruckjobErzeuger druckjobErzeuger)
		{
		    _BucherFabrik = bucherFabrik;
		    _DruckjobErzeuger = druckjobErzeuger;
		    BuchungsergebnisListe = new List<IBuchungsergebnis>();
		}

		public Buchungsverarbeiter()
		{
		    _BucherFabrik = new BucherFabrik();
		    _DruckjobErzeuger = new DruckjobErzeuger();
		    BuchungsergebnisListe = new List<IBuchungsergebnis>();
		}

		/// <summary>
		/// A null list throws ArgumentNullException. An empty list returns at once, adding nothing
		/// to fehler and creating no print jobs.
		/// </summary>
		public void Buche(IList<IBuchung> buchungen, GlobaleDefinitionen.FehlerObjekt fehler)
		{
		    _PruefeBuchungsliste(buchungen);

		    if (buchungen.Any())
		    {
		        _VerarbeiteBuchungenUndErzeugeDruckjobs(buchungen, fehler);
		    }
		}

	    private void _VerarbeiteBuchungenUndErzeugeDruckjobs(IList<IBuchung> buchungen, GlobaleDefinitionen.FehlerObjekt fehler)
	    {
	        foreach (var buchung in buchungen)
	        {
	            // Each booking gets its own error object, which is merged into fehler, so a failed
	            // booking neither stops the loop nor hides the errors of others.
	            fehler.AddRange(_Verarbeite(buchung));
	        }

	        // One failed booking is enough to skip print jobs for the whole list, even for the
	        // bookings that succeeded.
	        if (!fehler.HatFehler())
	        {
                fehler.AddRange(_DruckjobErzeuger.Erzeuge(buchungen));
	        }
	    }

	    private void _PruefeBuchungsliste(IList<IBuchung> buchungen)
	    {
	        if (buchungen == null)
	        {
	            throw new ArgumentNullException("buchungen");
	        }
	    }

	    private GlobaleDefinitionen.FehlerObjekt _Verarbeite(IBuchung buchung)
	    {
	        GlobaleDefinitionen.FehlerObjekt fehlerObjekt = new GlobaleDefinitionen.FehlerObjekt();
	        try
	        {
	            _Verbuche(buchung);
	        }
	        catch (Buchungsfehler buchungsfehler)
	        {
	            LogSchreiber.SchreibeException(buchungsfehler, buchung.Parameter.UserId);
	            _ErgaenzeFehlerMitAnzeigetext(fehlerObjekt, buchungsfehler);
	        }
	        catch (Exception ex)
	        {
	            LogSchreiber.SchreibeException(ex, buchung.Parameter.UserId);
	            _ErgaenzeFehler(fehlerObjekt);
	        }
	        return fehlerObjekt;
	    }

	    /// <summary>
	    /// With resource text R, display text A and message M, the entry gets error text "R, M" and
	    /// display text "R A". A null display text stays null. Without a filled-in error object it
	    /// falls back to the generic entry.
	    /// </summary>
	    private void _ErgaenzeFehlerMitAnzeigetext(GlobaleDefinitionen.FehlerObjekt fehler,
	        Buchungsfehler buchungsfehler)
	    {
	        if (_FehlerObjektIstEingetragen(buchungsfehler))
	        {
	            string fehlertext = StaticsResourcen.Resourcen["Die_Buchung_kann_nicht_durchgefuehrt_werden"];

	            string anzeigetext = buchungsfehler.Fehler.Anzeigetext();

	            if (anzeigetext != null)
	            {
	                anzeigetext = fehlertext + " " + anzeigetext;
	            }

	            fehlertext = $"{fehlertext}, {buchungsfehler.Fehler.Fehlermeldung()}";

	            fehler.Add(fehlertext, anzeigetext);
	        }
	        else
	        {
	            _ErgaenzeFehler(fehler);
	        }
	    }

	    private bool _FehlerObjektIstEingetragen(Buchungsfehler buchungsfehler)
	    {
	        return (buchungsfehler.Fehler != null &&
	                buchungsfehler.Fehler.HatFehler());
	    }

	    /// <summary>
	    /// A subclass can override this to change the generic entry. Both callers here leave
	    /// anzeigetext null, so the entry carries only the resource text.
	    /// </summary>
	    protected virtual void _ErgaenzeFehler(GlobaleDefinitionen.FehlerObjekt fehler, string anzeigetext = null)
	    {
	        var fehlertext = StaticsResourcen.Resourcen["Die_Buchung_kann_nicht_durchgefuehrt_werden"];

	        if (anzeigetext != null)
	        {
	            anzeigetext = fehlertext + " " + anzeigetext;
	        }

	        fehler.Add(fehlertext, anzeigetext);
	    }

	    private void _Verbuche(IBuchung buchung)
	    {
	        IBucher bucher = _BucherFabrik.ErzeugeFuer(buchung);

	        // Until InitialisiereVerarbeiter has run, handlers are booked without being given
	        // database access.
	        if (_DbZugriff != null)
	        {
	            bucher.InitialisiereBucher(_DbZugriff);
	        }

	        _Buche(bucher);
	    }

	    private void _Buche(IBucher bucher)
	    {
	        try
	        {
	            bucher.Buche();
	        }
	        catch (Exception)
	        {
	            // Records the result even when booking fails, then rethrows so that _Verarbeite
	            // still turns the exception into an error entry.
	            _TrageBuchungsergebnisEin(bucher);

	            throw;
	        }

	        _TrageBuchungsergebnisEin(bucher);
	    }

	    private void _TrageBuchungsergebnisEin(IBucher bucher)
	    {
	        if ((bucher == null ||
	             bucher.Buchungsergebnis == null))
	        {
	            return;
	        }

	        BuchungsergebnisListe.Add(bucher.Buchungsergebnis);
	    }

        public IList<IBuchungsergebnis> BuchungsergebnisListe { get; set; }

	    /// <summary>
	    /// Also replaces the result list, so results from earlier runs are dropped.
	    /// </summary>
	    public void InitialisiereVerarbeiter(IDbZugriff dbZugriff)
	    {
	        _DbZugriff = dbZugriff;
	        _DruckjobErzeuger.Initialisiere(dbZugriff);
	        BuchungsergebnisListe = new List<IBuchungsergebnis>();
	    }


	    private readonly IDruckjobErzeuger _DruckjobErzeuger;
	    private readonly IBucherFabrik _BucherFabrik;
	    private IDbZugriff _DbZugriff;
	}
}
