/*
 * Tests the order-related bookings of client 33: raising and lowering ordered quantities, moving
 * stock between branches and writing purchase conditions. Each test opens a service by name, books
 * a list, then inspects the journal entries and the bkop and bpar rows the constructor seeded.
 * Journal lookups are narrowed by a KeyAgru pattern, and the constructor deletes only matching
 * entries, so other test classes using the same journal are left alone. The error cases check that
 * the whole list is refused, leaving neither bookings nor label jobs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Interfaces.Basis;
using GlobaleDefinitionen.Interfaces.Buchungen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J25-J28: order increases, decreases, redistributions and purchase conditions booked
	/// through the services as the host opens them, against the stand-in procedures; the journal
	/// shows what each procedure was given. Client 33, article groups 3301-3309.
	/// </summary>
	public class DispoJobTests
	{
		/// <summary>
		/// Regular expression passed to Datenbank.Journal: it matches KeyAgru 3300 to 3309 followed
		/// by a semicolon, so a longer key such as 33010 does not match.
		/// </summary>
		private const string _Eigene = "KeyAgru=330\\d;";

		private const byte _Mandant = 33;
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = _Mandant, UserId = "dispo", Editor = 7 };

		public DispoJobTests()
		{
			Datenbank.FuehreAus(_Mandant,
				"DELETE FROM journal WHERE journal_parameter LIKE '%KeyAgru=330_;%' AND (journal_prozedur LIKE 'ipos_buch_dispo%' OR journal_prozedur LIKE 'ipos_buch_prnj_%')",
				"DELETE FROM bkop WHERE bkop_mandant = @Mandant",
				"DELETE FROM bpar WHERE bpar_mandant = @Mandant",
				_Bkop(331), _Bkop(332),
				"INSERT INTO bpar (bpar_mandant, bpar_bestnr, bpar_lfd_nr, bpar_key_agru, bpar_key_aaus, bpar_liefzeit, bpar_status, bpar_statusBEST, bpar_statusWE, bpar_kurs, bpar_editor, bpar_editdat) VALUES (@Mandant, 331, 1, 3301, 1, '2020-01-01', 0, 0, 0, 1, 1, '2020-01-01'), (@Mandant, 331, 2, 3301, 2, '2020-01-01', 0, 0, 0, 1, 1, '2020-01-01')");
		}

		[Fact]
		public void Dispo_Plus_legt_die_Position_an_bucht_und_aktualisiert_den_Auftragskopf()
		{
			Dienste.Rufe<IDispoPlusService>("DispoPlusImplementation", dienst =>
				Assert.False(dienst.Buche(new List<BuchungDispoPlus>
				{
					_DispoPlus(3301, 331, -1, true),
					_DispoPlus(3302, 332, 4, false)
				}).HatFehler()));

			IList<string> aufrufe = Datenbank.Journal("ipos_buch_dispoplus", _Eigene);
			Assert.Equal(2, aufrufe.Count);
			Assert.Contains("KeyAgru=3301;KeyAaus=3;KeyLief=;Liefertermin=2026-05-04 00:00:00;Bestellnummer=331;LfdNr=3;KeyWgru=;KeyFarbe=;KeyHerst=;KeySaison=;Lieferschein=1;", aufrufe[0]);
			Assert.Contains("Laptopimport=0;Katalognummer=K-331;KeyVert=;KeyFili=4;PosRef=2;Menge=5.0000;", aufrufe[0]);
			// The position's delivery branch is passed to the procedure as KeyFiliLieferung.
			Assert.Contains("KeyFiliLieferung=6", aufrufe[0]);
			Assert.Contains("LfdNr=4;", aufrufe[1]);
			// Lieferschein follows DruckeLieferschein: 1 for the first booking, 0 for the second.
			Assert.Contains("Lieferschein=0;", aufrufe[1]);
			// The new line 3 of order 331 carries the first position's values.
			Assert.Equal("3301|3|EUR|K-331|6", Datenbank.Lese(_Mandant, "SELECT CONCAT_WS('|', bpar_key_agru, bpar_key_aaus, bpar_waer, bpar_katalognr, bpar_key_fili_lieferung) FROM bpar WHERE bpar_mandant = @Mandant AND bpar_bestnr = 331 AND bpar_lfd_nr = 3"));
			// A given line number creates no bpar row, so order 332 still has none.
			Assert.Equal("0", Datenbank.Lese(_Mandant, "SELECT COUNT(*) FROM bpar WHERE bpar_mandant = @Mandant AND bpar_bestnr = 332"));
			// Both order heads are stamped with editor 7 and an edit date newer than the seeded
			// one.
			Assert.Equal("2", Datenbank.Lese(_Mandant, "SELECT COUNT(*) FROM bkop WHERE bkop_mandant = @Mandant AND bkop_editor = 7 AND bkop_editdat > '2020-01-01'"));
			string etikett = Datenbank.Journal("ipos_buch_prnj_etiketten_create", _Eigene).Single();
			// Only the first booking asked for labels; its single position becomes one label job
			// with BuchArt 2.
			Assert.Contains("KeyAgru=3301;KeyAaus=3;KeyFili=4;PosRef=2;Menge=5.0000;BuchArt=2;", etikett);
		}

		[Fact]
		public void Dispo_Plus_ohne_gueltigen_Schluessel_der_neuen_Position_bucht_nicht()
		{
			// Identical to a valid new-line booking except that KeyAaus is 0.
			BuchungDispoPlus ohneAusfuehrung = _DispoPlus(3303, 331, -1, true);
			ohneAusfuehrung.KeyAaus = 0;
			Dienste.Rufe<IDispoPlusService>("DispoPlusImplementation", dienst =>
				Assert.Equal("Die Buchung kann nicht durchgeführt werden.", dienst.Buche(new List<BuchungDispoPlus> { ohneAusfuehrung }).ToString()));

			Assert.Empty(Datenbank.Journal("ipos_buch_dispoplus", _Eigene));
			Assert.Empty(Datenbank.Journal("ipos_buch_prnj_etiketten_create", _Eigene));
			// Nothing reached either procedure, and the order lines are still the two seeded ones.
			Assert.Equal("2", Datenbank.Lese(_Mandant, "SELECT COUNT(*) FROM bpar WHERE bpar_mandant = @Mandant"));
		}

		[Fact]
		public void Dispo_Minus_bucht_je_Position_und_aktualisiert_jeden_Auftragskopf()
		{
			// Two bookings with three positions: 3304 lowers two lines of order 331, and 3305
			// lowers one line of order 332 with a reference.
			Dienste.Rufe<IDispoMinusService>("DispoMinusImplementation", dienst =>
				Assert.False(dienst.Buche(new List<BuchungDispoMinus>
				{
					_DispoMinus(3304, new BuchungDispoMinusPosition { PosRef = 1, Menge = 2, Bestellnummer = 331, LaufendeNummer = 1 },
						new BuchungDispoMinusPosition { PosRef = 2, Menge = 1, Bestellnummer = 331, LaufendeNummer = 2 }),
					_DispoMinus(3305, new BuchungDispoMinusPosition { PosRef = 3, Menge = 4, Bestellnummer = 332, LaufendeNummer = 1, Referenz = "R" })
				}).HatFehler()));

			IList<string> aufrufe = Datenbank.Journal("ipos_buch_dispominus", _Eigene);
			// One procedure call per position, not per booking, in list order.
			Assert.Equal(3, aufrufe.Count);
			Assert.Contains("KeyAgru=3304;KeyAaus=1;KeyFili=5;Memo=weniger;Buchungsdatum=2026-05-04 14:30:00;Laptopimport=0;", aufrufe[0]);
			Assert.Contains("PosRef=2;Menge=1.0000;Bestellnummer=331;LaufendeNummer=2;", aufrufe[1]);
			Assert.Contains("KeyAgru=3305;", aufrufe[2]);
			Assert.Contains("Bestellnummer=332;LaufendeNummer=1;Referenz=R", aufrufe[2]);
			// Each order touched, 331 and 332, has its head updated.
			Assert.Equal("2", Datenbank.Lese(_Mandant, "SELECT COUNT(*) FROM bkop WHERE bkop_mandant = @Mandant AND bkop_editor = 7 AND bkop_editdat > '2020-01-01'"));
			IList<string> etiketten = Datenbank.Journal("ipos_buch_prnj_etiketten_create", _Eigene);
			// All three positions print labels, with BuchArt 3 and the booking date passed as
			// PreisDatum.
			Assert.Equal(3, etiketten.Count);
			Assert.Contains("KeyAgru=3304;KeyAaus=1;KeyFili=5;PosRef=1;Menge=2.0000;BuchArt=3;PreisDatum=2026-05-04 14:30:00;", etiketten[0]);
		}

		[Fact]
		public void Dispo_Minus_ohne_Positionen_bucht_nicht()
		{
			Dienste.Rufe<IDispoMinusService>("DispoMinusImplementation", dienst =>
				Assert.Equal("Die Buchung kann nicht durchgeführt werden.", dienst.Buche(new List<BuchungDispoMinus> { _DispoMinus(3304) }).ToString()));

			Assert.Empty(Datenbank.Journal("ipos_buch_dispominus", _Eigene));
			// No order head was updated either.
			Assert.Equal("0", Datenbank.Lese(_Mandant, "SELECT COUNT(*) FROM bkop WHERE bkop_mandant = @Mandant AND bkop_editor = 7"));
		}

		[Fact]
		public void Dispo_Verteilung_bucht_von_Filiale_an_Filiale_mit_Etiketten_je_Sortimentsposition()
		{
			// This booking kind is opened through the generic IBuchungService interface.
			Dienste.Rufe<IBuchungService<BuchungDispoVerteilung>>("DispoVerteilungImplementation", dienst =>
				Assert.False(dienst.Buche(new List<BuchungDispoVerteilung>
				{
					_DispoVerteilung(3306, "1:2;3:1.5", true),
					_DispoVerteilung(3307, "2:1", false)
				}).HatFehler()));

			IList<string> aufrufe = Datenbank.Journal("ipos_buch_dispoverteilung", _Eigene);
			Assert.Equal(2, aufrufe.Count);
			// Sortiment is passed on unchanged, but its pairs are also read for the labels:
			// "1:2;3:1.5" gives PosRef 1 with quantity 2 and PosRef 3 with quantity 1.5.
			Assert.Equal("VonKeyFiliale=4;AnKeyFiliale=6;KeyAgru=3306;KeyAaus=2;Sortiment=1:2;3:1.5;Buchungsdatum=2026-05-04 14:30:00;Lieferschein=1", aufrufe[0]);
			Assert.EndsWith("KeyAgru=3307;KeyAaus=2;Sortiment=2:1;Buchungsdatum=2026-05-04 14:30:00;Lieferschein=0", aufrufe[1]);
			IList<string> etiketten = Datenbank.Journal("ipos_buch_prnj_etiketten_create", _Eigene);
			Assert.Equal(2, etiketten.Count);
			// Labels go to the receiving branch 6 with BuchArt 101; the second booking prints
			// nothing, so both labels come from the first.
			Assert.Contains("KeyAgru=3306;KeyAaus=2;KeyFili=6;PosRef=3;Menge=1.5000;BuchArt=101;", etiketten[1]);
		}

		[Fact]
		public void Dispo_Verteilung_mit_unlesbarem_Sortiment_erstellt_keine_Druckjobs()
		{
			Dienste.Rufe<IBuchungService<BuchungDispoVerteilung>>("DispoVerteilungImplementation", dienst =>
				Assert.Equal("Die Druckjobs konnten nicht erstellt werden.", dienst.Buche(new List<BuchungDispoVerteilung> { _DispoVerteilung(3306, "1-2", true) }).ToString()));

			// The print error rolls the service's transaction back, the booking with it.
			Assert.Empty(Datenbank.Journal("ipos_buch_prnj_etiketten_create", _Eigene));
			Assert.Empty(Datenbank.Journal("ipos_buch_dispoverteilung", _Eigene));
		}

		[Fact]
		public void Dispo_Ek_Konditionen_buchen_je_Filiale_mit_dem_Mandanten_der_Buchung()
		{
			// The first booking has two branch positions and the second has one; each position
			// becomes one procedure call.
			Dienste.Rufe<IBuchungDispoEkKonditionenService>("BuchungDispoEkKonditionenImplementation", dienst =>
				Assert.False(dienst.Buche(new List<BuchungDispoEkKonditionen>
				{
					_DispoEk(3308, 331, new BuchungDispoEkKonditionenPosition { KeyFili = 4, PosRef = 1, EkNetto = 10.5m, EkBrutto = 12, Kurs = 1, KeyAkez = 71 },
						new BuchungDispoEkKonditionenPosition { KeyFili = 5, PosRef = 1, EkNetto = 11, Kurs = 1.1m, KeyWpag = 72 }),
					_DispoEk(3309, 332, new BuchungDispoEkKonditionenPosition { KeyFili = 4, PosRef = 2, EkNetto = 3 })
				}).HatFehler()));

			IList<string> aufrufe = Datenbank.Journal("ipos_buch_dispoekkonditionen", _Eigene);
			Assert.Equal(3, aufrufe.Count);
			// Unset amounts are logged as 0.0000 and unset keys as empty; Mandant is the client of
			// the booking's parameter, 33.
			Assert.Equal("Mandant=33;BestNr=331;KeyAgru=3308;KeyAaus=1;LfdNr=2;Waehrung=CHF;KeyFili=4;PosRef=1;EkNetto=10.5000;EkBrutto=12.0000;EkLief=0.0000;EkKosten=0.0000;Kurs=1.0000;KeyAkez=71;KeyWpag=", aufrufe[0]);
			Assert.EndsWith("KeyFili=5;PosRef=1;EkNetto=11.0000;EkBrutto=0.0000;EkLief=0.0000;EkKosten=0.0000;Kurs=1.1000;KeyAkez=;KeyWpag=72", aufrufe[1]);
			Assert.StartsWith("Mandant=33;BestNr=332;KeyAgru=3309;", aufrufe[2]);
		}

		[Fact]
		public void Dispo_Ek_Konditionen_ohne_Positionen_verwerfen_die_ganze_Liste()
		{
			// Set inside the callback and checked after it.
			FehlerObjekt fehler = null;
			Dienste.Rufe<IBuchungDispoEkKonditionenService>("BuchungDispoEkKonditionenImplementation", dienst =>
				fehler = dienst.Buche(new List<BuchungDispoEkKonditionen>
				{
					_DispoEk(3308, 331),
					_DispoEk(3309, 332, new BuchungDispoEkKonditionenPosition { KeyFili = 4, PosRef = 2, EkNetto = 3 })
				}));

			// The service's transaction is rolled back, so the valid booking is not kept either.
			Assert.Equal("Die Buchung kann nicht durchgeführt werden.", fehler.ToString());
			Assert.Empty(Datenbank.Journal("ipos_buch_dispoekkonditionen", _Eigene));
		}

		/// <summary>
		/// Positionen becomes null, not an empty list, when no positions are given; every booking
		/// shares a fixed booking time and asks for labels.
		/// </summary>
		private static BuchungDispoMinus _DispoMinus(int keyAgru, params BuchungDispoMinusPosition[] positionen)
		{
			return new BuchungDispoMinus
			{
				Parameter = _Parameter, KeyAgru = keyAgru, KeyAaus = 1, KeyFili = 5, Memo = "weniger", Buchungsdatum = new DateTime(2026, 5, 4, 14, 30, 0),
				DruckeEtikett = true, Positionen = positionen.Length == 0 ? null : positionen.Cast<IBuchungDispoMinusPosition>().ToList()
			};
		}

		/// <summary>
		/// The druck flag switches label and delivery-note printing together.
		/// </summary>
		private static BuchungDispoVerteilung _DispoVerteilung(int keyAgru, string sortiment, bool druck)
		{
			return new BuchungDispoVerteilung
			{
				Parameter = _Parameter, VonKeyFiliale = 4, AnKeyFiliale = 6, KeyAgru = keyAgru, KeyAaus = 2, Sortiment = sortiment,
				Buchungsdatum = new DateTime(2026, 5, 4, 14, 30, 0), DruckeLieferschein = druck, DruckeEtikett = druck
			};
		}

		/// <summary>
		/// As in _DispoMinus, no positions yields null rather than an empty list.
		/// </summary>
		private static BuchungDispoEkKonditionen _DispoEk(int keyAgru, int bestNr, params BuchungDispoEkKonditionenPosition[] positionen)
		{
			return new BuchungDispoEkKonditionen
			{
				Parameter = _Parameter, BestNr = bestNr, KeyAgru = keyAgru, KeyAaus = 1, LfdNr = 2, Waehrung = "CHF",
				Positionen = positionen.Length == 0 ? null : positionen.ToList()
			};
		}

		/// <summary>
		/// One position of quantity 5 at KeyFili 4, delivered to branch 6; the catalogue number
		/// comes from the order number, so 331 gives K-331.
		/// </summary>
		private static BuchungDispoPlus _DispoPlus(int keyAgru, int bestellnummer, short lfdNr, bool druck)
		{
			return new BuchungDispoPlus
			{
				Parameter = _Parameter, KeyAgru = keyAgru, KeyAaus = 3, Bestellnummer = bestellnummer, LfdNr = lfdNr,
				Liefertermin = new DateTime(2026, 5, 4, 14, 30, 0), Waehrung = "EUR", Katalognummer = "K-" + bestellnummer,
				DruckeLieferschein = druck, DruckeEtikett = druck,
				Positionen = new List<IBuchungDispoPlusPosition>
				{
					new BuchungDispoPlusPosition { KeyFili = 4, PosRef = 2, Menge = 5, Kurs = 1, FsName = "Gr", KeyFiliLieferung = 6 }
				}
			};
		}


		/// <summary>
		/// Builds the insert of an order head with an old edit date, so that an update by a booking
		/// shows as a newer date.
		/// </summary>
		private static string _Bkop(int bestnr)
		{
			return "INSERT INTO bkop (bkop_mandant, bkop_bestnr, bkop_key_lief, bkop_bestart, bkop_bestellt, bkop_ueberm, bkop_statusBEST, bkop_statusWE, bkop_editor, bkop_editdat, bkop_vk_update, bkop_vorl_auftrag, bkop_filialauftrag) "
				+ "VALUES (@Mandant, " + bestnr + ", 1, 1, '2020-01-01', 0, 0, 0, 1, '2020-01-01', 0, 0, 0)";
		}
	}
}
