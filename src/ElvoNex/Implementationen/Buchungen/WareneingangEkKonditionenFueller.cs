/*
 * Adds purchase conditions to goods-receipt bookings. For each booking it loads the article,
 * builds a condition filter from the supplier, the article key, the first character of the goods
 * group and the receipt date, and fetches the matching conditions. When conditions are found, it
 * may store a new assignment for them, then sets each position's net purchase price from gross
 * price, costs and the discount parameters derived from the conditions. Positions that already
 * have an assignment are repriced from that assignment's own stored conditions instead. The
 * discount parameters of the booking being processed sit in an instance field that each booking
 * overwrites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using Implementationen;

namespace ElvoNex.Implementationen.Buchungen
{
	public class WareneingangEkKonditionenFueller : IWareneingangEkKonditionenFueller
	{
		private readonly IAgruService _AgruService;
		private readonly IAkekService _AkekService;
		private readonly IAkezService _AkezService;
		private readonly IRabattParameterAusKonditionenErsteller _RabattParameterErsteller;
		private readonly IDispoPlusEkNettoBerechner _EkNettoBerechner;
		/// <summary>
		/// Set from the conditions of the booking currently being processed and read only inside
		/// that booking's position loop; the next booking replaces it.
		/// </summary>
		private ErweiterteRabattParameter _RabattParameter;

		/// <summary>
		/// Wires the concrete implementations; the second constructor accepts substitutes for the
		/// same five services.
		/// </summary>
		public WareneingangEkKonditionenFueller() : this(new AgruImplementation(), new AkekImplementation(),
			new AkezImplementation(), new RabattParameterAusKonditionenErsteller(),
			new DispoPlusEkNettoBerechner())
		{
		}

		public WareneingangEkKonditionenFueller(IAgruService agruService, IAkekService akekService,
			IAkezService akezService, IRabattParameterAusKonditionenErsteller rabattParameterErsteller,
			IDispoPlusEkNettoBerechner ekNettoBerechner)
		{
			_AgruService = agruService;
			_AkekService = akekService;
			_AkezService = akezService;
			_RabattParameterErsteller = rabattParameterErsteller;
			_EkNettoBerechner = ekNettoBerechner;
		}

		public void ErweitereBuchungenUmEkKonditionen(IList<BuchungWareneingang> buchungen)
		{
			// A null or empty list returns at once without touching any service.
			if (_BuchungenSindLeer(buchungen))
			{
				return;
			}

			foreach (var buchung in buchungen)
			{
				_ErweitereBuchungUmEkKonditionen(buchung);
			}
		}

		private void _ErweitereBuchungUmEkKonditionen(IBuchungWareneingang buchung)
		{
			var ekKonditionen = _ErmittleEkKonditionenFuer(buchung);

			// When no conditions match, the booking stays unchanged and no assignment is stored.
			if (_KonditionenSindLeer(ekKonditionen))
			{
				return;
			}

			// The assignment is stored before the loop because positions without a dispo receive
			// its key.
			var zuordnung = _SpeichereNeueZuordnungFuer(buchung, ekKonditionen);
			_ErweitereBuchung(buchung, ekKonditionen, zuordnung);
		}

		private void _ErweitereBuchung(IBuchungWareneingang buchung, IList<Akek> konditionen, int zuordnung)
		{
			_RabattParameter = _RabattParameterErsteller.ErstelleParameterFuerAvwAus(konditionen);

			foreach (var buchungPosition in buchung.Positionen)
			{
				// Positions with an existing assignment (KeyAkez above zero) keep it and are
				// priced from that assignment's conditions, not from the newly found ones.
				if (buchungPosition.KeyAkez > 0)
				{
					_BerechneEkNettoFuer(buchung.Parameter, buchungPosition);
				}
				else if (!_DispoIstEingetragen(buchungPosition))
				{
					buchungPosition.EkNetto = _EkNettoBerechner.BerechneEkNetto(buchungPosition.KeyFili,
						buchungPosition.EkBrutto, buchungPosition.EkKosten, _RabattParameter);
					// The key is never 0 here: 0 comes back only when all positions have a dispo,
					// so this branch never runs, or all have an assignment, so the first branch
					// always runs.
					buchungPosition.KeyAkez = zuordnung;
				}
			}
		}

		private void _BerechneEkNettoFuer(ServerParameter parameter, BuchungWareneingangPosition position)
		{
			// If the branch equals the ordering branch, the existing net price stays; otherwise
			// the position's own assignment's conditions are loaded and the price is recalculated
			// for its branch.
			if (position.KeyFili == position.KeyFiliBst)
			{
				return;
			}

			var akeks = _AkekService.HoleFuerZuordnungen(parameter, new List<int> { position.KeyAkez });
			var rabattParameter = _RabattParameterErsteller.ErstelleParameterFuerAvwAus(akeks);
			position.EkNetto = _EkNettoBerechner.BerechneEkNetto(position.KeyFili, position.EkBrutto,
				position.EkKosten, rabattParameter);
		}

		private int _SpeichereNeueZuordnungFuer(IBuchungWareneingang buchung, IList<Akek> konditionen)
		{
			// Returns 0 without storing when no position would take the new key, that is, every
			// position has a dispo or every position already has an assignment.
			if (!_KannDieNeueZuordnungGespeichertWerden(buchung))
			{
				return 0;
			}

			var ergebnis = _AkezService.ErstelleZuordnungenFuerKonditionen(buchung.Parameter, konditionen);

			// A failed insert aborts the whole call with the result text, and bookings earlier in
			// the list keep their changes.
			if (ergebnis.HatFehler())
			{
				throw new Exception(ergebnis.ToString());
			}

			// Convert.ToInt32 throws an OverflowException if the inserted key is outside the int
			// range.
			return Convert.ToInt32(ergebnis.EingefuegterSchluessel);
		}

		private bool _KannDieNeueZuordnungGespeichertWerden(IBuchungWareneingang buchung)
		{
			return !_AllePositionenHabenEineEingetrageneDispo(buchung) &&
			       !_AllePositionenHabenZuordnung(buchung);
		}

		private IList<Akek> _ErmittleEkKonditionenFuer(IBuchungWareneingang buchung)
		{
			var artikel = _ErmittleArtikelFuer(buchung);
			var parameter = _ErstelleParameterFuerEkKonditionen(buchung, artikel);
			return _AkekService.HoleKonditionenFuerWe(buchung.Parameter, parameter);
		}

		private Agru _ErmittleArtikelFuer(IBuchungWareneingang buchung)
		{
			return _AgruService.HoleArtikelFuer(buchung.Parameter, buchung.KeyAgru);
		}

		private KonditionFilterParameter _ErstelleParameterFuerEkKonditionen(IBuchungWareneingang buchung,
			Agru artikel)
		{
			// Order discount, order property, order number and both season values are fixed; only
			// supplier, article, goods group and delivery date come from the booking.
			return new KonditionFilterParameter
			{
				ZeigeAuftragsrabatt = false,
				Bestelleigenschaft = null,
				KeyLief = artikel.agru_key_lief,
				KeyAgru = artikel.agru_key_agru,
				BestellNr = 0,
				Warengruppe = artikel.agru_warengrp.Left(1),
				AktuelleSaison = 0,
				Liefertermin = buchung.EingangsDatum,
				Auftragssaison = 0,
			};
		}

		private bool _AllePositionenHabenEineEingetrageneDispo(IBuchungWareneingang buchung)
		{
			// All is true for a booking without positions, so such a booking stores no assignment.
			return buchung.Positionen.All(_DispoIstEingetragen);
		}

		private bool _AllePositionenHabenZuordnung(IBuchungWareneingang buchung)
		{
			return buchung.Positionen.All(p => p.KeyAkez > 0);
		}

		private bool _DispoIstEingetragen(BuchungWareneingangPosition x)
		{
			// Both numbers must be positive; for example, BestNr 5 with LfdNr 0 does not count as
			// an entered dispo.
			return x.BestNr > 0 && x.LfdNr > 0;
		}

		private bool _KonditionenSindLeer(IEnumerable<Akek> konditionen)
		{
			return konditionen == null || !konditionen.Any();
		}

		private bool _BuchungenSindLeer(IEnumerable<BuchungWareneingang> buchungen)
		{
			return buchungen == null || !buchungen.Any();
		}
	}
}
