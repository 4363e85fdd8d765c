/*
 * Creates one label record for each position of a stock entry or removal booking, using the branch
 * and booking type of the booking, and one index card record for its article.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Implementationen.Buchungen
{
	public class DruckjobdatenZugangAbgang : DruckjobdatenBasis<BuchungZugangAbgang>
	{
		protected override void _ErzeugeEtikettendatenAus(BuchungZugangAbgang buchung)
		{
			// Branch and booking type are the same for every label; only the position reference
			// and quantity vary.
			foreach (var pos in buchung.Positionen)
			{
				Etikettendaten.Add(new BuchungsparameterDruckjobsEtiketten
				{
					KeyAgru = buchung.KeyAgru,
					KeyAaus = buchung.KeyAaus,
					KeyFili = buchung.KeyFili,
					PosRef = pos.PosRef,
					Menge = pos.Menge,
					BuchArt = buchung.Buchart,
					PreisDatum = _AktuellesDatum(),
					DruckTyp = _DruckTyp
				});
			}
		}

		/// <summary>
		/// Replaces the list with a single record, however many positions the booking has.
		/// </summary>
		protected override void _ErzeugeKarteikartendatenAus(BuchungZugangAbgang buchung)
		{
			Karteikartendaten = new List<IBuchungsparameterDruckjobsKarteikarten>
			{
				new BuchungsparameterDruckjobsKarteikarten
				{
					KeyAgru = buchung.KeyAgru,
					KeyAaus = buchung.KeyAaus
				}
			};
		}

		/// <summary>
		/// Being protected, it can be replaced in derived classes to fix the price date.
		/// </summary>
		protected Func<DateTime> _AktuellesDatum = () => DateTime.Today;
	}
}
