/*
 * Builds label and index card print data for goods receipt bookings. Without customer orders, each
 * position yields one article label. With customer orders, the matching customer dispositions are
 * loaded through the injected Diku service, and each position yields one customer label per
 * disposition followed by one article label. The Diku service only receives its database access
 * through InitialisiereDbZugriff, so that call must come before any booking with customer orders
 * is processed. One index card record is produced per booking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
	public class DruckjobdatenWareneingang : DruckjobdatenBasis<BuchungWareneingang>
	{
		/// <summary>
		/// Booking type written into every label this class creates.
		/// </summary>
		private const byte _Buchart = 0x04;
		private readonly IDikuService _DikuService;

		public DruckjobdatenWareneingang()
			: this(new DikuImplementation())
		{
		}

		/// <summary>
		/// Called for every label, so labels created on the same run share today's date unless it
		/// is replaced within the assembly.
		/// </summary>
		internal Func<DateTime> _AktuellesDatum = () => DateTime.Today;

		public DruckjobdatenWareneingang(IDikuService dikuService)
		{
			_DikuService = dikuService;
		}

		public override void InitialisiereDbZugriff(IDbZugriff dbZugriff)
		{
			// Gives the Diku service the database access that _LadeKundenDispos later queries.
			_DikuService.InitialisiereImplementation(dbZugriff);
		}

		protected override void _ErzeugeEtikettendatenAus(BuchungWareneingang buchung)
		{
			// The flag alone picks the path; the positions are not checked for customer
			// references.
			if (!buchung.MitKundenbestellung)
			{
				_ErstelleEtikettenOhneKundenDispos(buchung);
				return;
			}

			_ErstelleEtikettenMitKundenDispos(buchung);
		}

		private void _ErstelleEtikettenOhneKundenDispos(BuchungWareneingang buchung)
		{
			foreach (var pos in buchung.Positionen)
			{
				Etikettendaten.Add(_ErstelleEtikettendaten(buchung.KeyAgru, buchung.KeyAaus, pos.KeyFili, pos.PosRef, pos.Menge, null));
			}
		}

		private void _ErstelleEtikettenMitKundenDispos(BuchungWareneingang buchung)
		{
			var kundenDispos = _LadeKundenDispos(buchung);
			// A null or empty result is an error, because labels with customer orders cannot be
			// built without dispositions; the message names the first position's order, line and
			// branch.
			if (kundenDispos == null || !kundenDispos.Any())
			{
				throw new Exception(
					$"DruckjobdatenWareneingang: Fehler beim Laden der Kundenbestellugen (Bestellnummer {buchung.Positionen.First().BestNr}, Artikel {buchung.KeyAgru}, LfdNr {buchung.Positionen.First().LfdNr}, Filiale {buchung.Positionen.First().KeyFili}).");
			}
			foreach (var pos in buchung.Positionen)
			{
				_ErstelleEtikettenFuerEineGroesse(pos, buchung, kundenDispos);
			}
		}

		private IList<Diku> _LadeKundenDispos(BuchungWareneingang buchung)
		{
			return _DikuService.HoleAlleFuerFilter(buchung.Parameter, _ErstelleFilterFuerKundenDispos(buchung));
		}

		/// <summary>
		/// Order number, line number and branch come only from the first position, so one load
		/// serves all positions of the booking; an empty position list already fails in First()
		/// here.
		/// </summary>
		private IList<Filterkriterium> _ErstelleFilterFuerKundenDispos(BuchungWareneingang buchung)
		{
			var filterkriterien = Filterkriterium.FilterkriterienFuer(Filtertyp.Equal, Operator.SelectIn, "diku_mandant", buchung.Parameter.Mandant);
			filterkriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Equal, Operator.Gleich, "diku_bestnr", buchung.Positionen.First().BestNr));
			filterkriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Equal, Operator.Gleich, "diku_key_agru", buchung.KeyAgru));
			filterkriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Equal, Operator.Gleich, "diku_key_aaus", buchung.KeyAaus));
			filterkriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Equal, Operator.Gleich, "diku_lfdnr", buchung.Positionen.First().LfdNr));
			filterkriterien.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Equal, Operator.Gleich, "diku_key_fili", buchung.Positionen.First().KeyFili));
			return filterkriterien;
		}

		private void _ErstelleEtikettenFuerEineGroesse(BuchungWareneingangPosition pos, BuchungWareneingang buchung, IEnumerable<Diku> kundenDispos)
		{
			// Only dispositions for the position's size reference are used, sorted by ascending
			// quantity, so the smallest customer quantity gets its label first.
			var kundenDisposFuerEineGroesse = kundenDispos.Where(x => x.diku_pos_ref == pos.PosRef).OrderBy(x => x.diku_menge).ToList();
			_ErstelleEtiketten(pos, buchung, kundenDisposFuerEineGroesse);
		}

		private void _ErstelleEtiketten(BuchungWareneingangPosition pos, IBuchungWareneingang buchung, IList<Diku> kundenDisposFuerEineGroesse)
		{
			// Customer labels are added before the article label of the same position, which sets
			// the order in Etikettendaten.
			_ErstelleEtikettenKundenEtiketten(pos, buchung, kundenDisposFuerEineGroesse);
			_ErstelleEtikettenArtikelEtiketten(pos, buchung, kundenDisposFuerEineGroesse);
		}

		private void _ErstelleEtikettenKundenEtiketten(BuchungWareneingangPosition pos, IBuchungWareneingang buchung, IList<Diku> kundenDisposFuerEineGroesse)
		{
			foreach (var kundenDispo in kundenDisposFuerEineGroesse)
			{
				// Each disposition is capped against the full position quantity, not against a
				// remainder: for a position quantity of 5 and dispositions of 3 and 8, the labels
				// get 3 and 5.
				var menge = pos.Menge <= kundenDispo.diku_menge ? pos.Menge : kundenDispo.diku_menge;
				Etikettendaten.Add(_ErstelleEtikettendaten(buchung.KeyAgru, buchung.KeyAaus, kundenDispo.diku_key_fili, kundenDispo.diku_pos_ref, menge, kundenDispo.diku_key_kund));
			}
		}

		private void _ErstelleEtikettenArtikelEtiketten(BuchungWareneingangPosition pos, IBuchungWareneingang buchung, IList<Diku> kundenDisposFuerEineGroesse)
		{
			// The article label always carries the full position quantity and the position's own
			// branch, with no customer.
			Etikettendaten.Add(_ErstelleEtikettendaten(buchung.KeyAgru, buchung.KeyAaus, pos.KeyFili, pos.PosRef, pos.Menge, null));
		}

		/// <summary>
		/// A null keyKund marks an article label; customer labels pass the disposition's customer
		/// key.
		/// </summary>
		private IBuchungsparameterDruckjobsEtiketten _ErstelleEtikettendaten(int keyAgru, byte keyAaus, int keyFili, byte posRef, decimal menge, int? keyKund)
		{
			return new BuchungsparameterDruckjobsEtiketten
			{
				KeyAgru = keyAgru,
				KeyAaus = keyAaus,
				KeyFili = keyFili,
				PosRef = posRef,
				Menge = menge,
				KeyKund = keyKund,
				BuchArt = _Buchart,
				PreisDatum = _AktuellesDatum(),
				DruckTyp = _DruckTyp
			};
		}

		/// <summary>
		/// Replaces any earlier list with a single index card for the article and variant, whatever
		/// the number of positions.
		/// </summary>
		protected override void _ErzeugeKarteikartendatenAus(BuchungWareneingang buchung)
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
	}
}
