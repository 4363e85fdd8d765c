/*
 * Turns one return booking into exactly one label record with a fixed booking type, and produces
 * no index card records.
 */
using System;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
	public class DruckjobdatenRuecknahme : DruckjobdatenBasis<BuchungRuecknahme>
	{
		protected override void _ErzeugeEtikettendatenAus(BuchungRuecknahme buchung)
		{
			// Branch, position reference and quantity come from the booking itself, since a return
			// booking carries a single position.
			Etikettendaten.Add(new BuchungsparameterDruckjobsEtiketten
			{
				KeyAgru = buchung.KeyAgru,
				KeyAaus = buchung.KeyAaus,
				KeyFili = buchung.KeyFili,
				PosRef = buchung.PosRef,
				Menge = buchung.Menge,
				BuchArt = 16,
				PreisDatum = _AktuellesDatum(),
				DruckTyp = _DruckTyp
			});
		}

		/// <summary>
		/// Left empty so that return bookings yield no index card data.
		/// </summary>
		protected override void _ErzeugeKarteikartendatenAus(BuchungRuecknahme buchung)
		{
		}

		/// <summary>
		/// Evaluated once per label to stamp the price date; being internal, it can be replaced
		/// within the assembly to pin the date.
		/// </summary>
		internal Func<DateTime> _AktuellesDatum = () => DateTime.Today;
	}
}
