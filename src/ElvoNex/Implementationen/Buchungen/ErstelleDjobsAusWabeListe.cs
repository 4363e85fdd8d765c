/*
 * Groups a list of Wabe records into goods receipt bookings, one per article and variant, with one
 * position for each record, and passes them to the print job creator to produce labels.
 * Initialisiere must run first so the creator has database access. ErstelleEtikettenJobs stores
 * the server parameters that new bookings copy, and it gathers creator errors and any exception
 * message into one returned error object instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
	public class ErstelleDjobsAusWabeListe : IErstelleDjobsAusWabeListe
	{
		private readonly IDruckjobErzeuger _DruckjobErzeuger;
		private ServerParameter _ServerParameter;

		public ErstelleDjobsAusWabeListe()
			: this(new DruckjobErzeuger())
		{
		}

		public ErstelleDjobsAusWabeListe(IDruckjobErzeuger druckjobErzeuger)
		{
			_DruckjobErzeuger = druckjobErzeuger;
		}

		/// <summary>
		/// The print jobs are written through the booking's database access.
		/// </summary>
		public void Initialisiere(IDbZugriff dbZugriff)
		{
			// Passes the booking's database access on to the print job creator, which writes the
			// jobs.
			_DruckjobErzeuger.Initialisiere(dbZugriff);
		}

		public FehlerObjekt ErstelleEtikettenJobs(ServerParameter serverParameter, IList<Wabe> liste)
		{
			// Kept in a field so that _ErstelleNeueBuchung can set it on each booking.
			_ServerParameter = serverParameter;
			var serviceFehlerObjekt = new FehlerObjekt();
			try
			{
				var buchungen = _ErstelleBuchungen(liste);
				// Errors are copied over only when the creator reports some.
				var fehlerObjekt = _DruckjobErzeuger.Erzeuge(buchungen, 1, null);
				if (fehlerObjekt.HatFehler())
				{
					serviceFehlerObjekt.AddRange(fehlerObjekt);
				}
			}
			catch (Exception ex)
			{
				// Any exception, including one from a Wabe with a missing value, ends up as a
				// message without throwing.
				serviceFehlerObjekt.Add(ex.Message, null);
			}
			return serviceFehlerObjekt;
		}

		private IList<IBuchung> _ErstelleBuchungen(IList<Wabe> liste)
		{
			IList<IBuchung> buchungen = new List<IBuchung>();
			foreach (var wabe in liste)
			{
			    // Matches on article and variant, so rows A/1, A/1 and B/2 give two bookings, the
			    // first with two positions; a null article or variant key throws.
			    var buchung = buchungen.FirstOrDefault(x => ((BuchungWareneingang) x).KeyAgru == wabe.wabe_key_agru.Value && ((BuchungWareneingang) x).KeyAaus == wabe.wabe_key_aaus.Value);
				if (buchung == null)
				{
					// A booking is created and added only on the first row for its article and
					// variant.
					buchung = _ErstelleNeueBuchung(wabe);
					buchungen.Add(buchung);
				}
			    ((BuchungWareneingang) buchung).Positionen.Add(new BuchungWareneingangPosition
			    {
			        KeyFili = wabe.wabe_an_key_fili,
			        Menge = wabe.wabe_menge.Value,
			        PosRef = wabe.wabe_pos_ref
			    });
			}
			// Bookings keep the order in which each article and variant first appears.
			return buchungen;
		}

		private IBuchung _ErstelleNeueBuchung(Wabe wabe)
		{
			// The label flag is set so that the creator produces labels for the booking.
			return new BuchungWareneingang
			{
				Parameter = _ServerParameter,
				DruckeEtikett = true,
				Positionen = new List<BuchungWareneingangPosition>(),
				KeyAgru = wabe.wabe_key_agru.Value,
				KeyAaus = wabe.wabe_key_aaus.Value
			};
		}
	}
}
