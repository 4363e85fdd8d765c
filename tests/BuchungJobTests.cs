/*
 * Drives booking requests end to end and checks what reached the database journal. Each test
 * either opens a service by name through Dienste.Rufe or feeds a Buchungsverarbeiter through
 * Dienste.BucheGebunden, then reads back the parameter string each procedure logged, using
 * Datenbank.Journal. Assertions match key=value fragments, so the order of journal entries, their
 * count and the absence of label-print entries carry the expected behaviour. xUnit builds a fresh
 * instance per test, so the constructor's cleanup of client 20 runs before every test and counts
 * start at zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.Buchungen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Interfaces.Buchungen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J20-J24, J38, J39, J41, J43 and the two corrections: bookings through the services as the
	/// host opens them, or through the booking processor where no service exists, against the
	/// stand-in procedures; the journal shows what each procedure was given.
	/// </summary>
	public class BuchungJobTests
	{
		/// <summary>
		/// Shared by every booking; client 20 is also the one the constructor cleans and the one
		/// Datenbank.Lese and FuehreAus are called with.
		/// </summary>
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = 20, UserId = "kasse", Editor = 3 };

		/// <summary>
		/// Both deletes run before each test; without them the Single() and Count asserts would see
		/// rows left by earlier tests.
		/// </summary>
		public BuchungJobTests()
		{
			Datenbank.FuehreAus(20, "DELETE FROM journal", "DELETE FROM djob");
		}

		[Fact]
		public void Verkaeufe_werden_gebucht_ein_Gutschein_als_Gutschein()
		{
			Dienste.Rufe<IVerkaufService>("VerkaufImplementation", dienst =>
			{
				// The first sale uses 255 for KeyAaus and PosRef and is logged with Furnitur=1,
				// while the second, with KeyAaus 3, is logged with Furnitur=0.
				Assert.False(dienst.Buche(new List<BuchungVerkauf>
				{
					new BuchungVerkauf { Parameter = _Parameter, KeyAgru = 2001, KeyAaus = 255, PosRef = 255, Menge = 1, VkIst = 25, Waehrung = "EUR", BuchDatum = DateTime.Today },
					new BuchungVerkauf { Parameter = _Parameter, KeyAgru = 2002, KeyAaus = 3, PosRef = 255, Menge = 2, VkIst = 9.5m, Waehrung = "EUR", BuchDatum = DateTime.Today }
				}).HatFehler());
			});
			IList<string> aufrufe = Datenbank.Journal("ipos_buch_verkauf");
			Assert.Equal(2, aufrufe.Count);
			Assert.Contains("KeyAgru=2001", aufrufe[0]);
			Assert.Contains("Furnitur=1", aufrufe[0]);
			Assert.Contains("Furnitur=0", aufrufe[1]);
			// Quantities and rates reach the journal with four decimals, so quantity 2 appears as
			// 2.0000 and the euro sale as Kurs=1.0000.
			Assert.Contains("Menge=2.0000", aufrufe[1]);
			Assert.Contains("Kurs=1.0000", aufrufe[1]);
			// Neither sale sets DruckeEtikett, so the label-creation procedure must not have been
			// called.
			Assert.Empty(Datenbank.Journal("ipos_buch_prnj_etiketten_create"));
		}

		[Fact]
		public void Ruecknahmen_und_Abgaenge_werden_gebucht_und_Ruecknahmen_drucken_Etiketten()
		{
			// Three different services are opened one after another; each books one item and must
			// report no error.
			Dienste.Rufe<IRuecknahmeService>("RuecknahmeImplementation", dienst =>
				Assert.False(dienst.Buche(new List<BuchungRuecknahme>
				{
					new BuchungRuecknahme { Parameter = _Parameter, KeyAgru = 2003, KeyAaus = 1, KeyFili = 4, PosRef = 6, Menge = 1, BuchDatum = DateTime.Today, DruckeEtikett = true }
				}).HatFehler()));
			Dienste.Rufe<IAbgangFuerKundenretoureService>("AbgangFuerKundenretoureImplementation", dienst =>
				Assert.False(dienst.Buche(new List<BuchungAbgangFuerKundenretoure>
				{
					new BuchungAbgangFuerKundenretoure { Parameter = _Parameter, KeyAgru = 2004, KeyAaus = 1, PosRef = 2, Menge = 1, BonNr = 77 }
				}).HatFehler()));
			Dienste.Rufe<IAuswahlRuecknahmeService>("AuswahlRuecknahmeImplementation", dienst =>
				Assert.False(dienst.Buche(new List<BuchungAuswahlRuecknahme>
				{
					new BuchungAuswahlRuecknahme { Parameter = _Parameter, KeyAgru = 2005, KeyAaus = 1, PosRef = 2, Menge = 1, BelegNummer = "B-9", VkDatum = DateTime.Today, EditDat = DateTime.Today }
				}).HatFehler()));

			// Single() also proves that each of the three procedures ran exactly once.
			Assert.Contains("KeyPosRef=6", Datenbank.Journal("ipos_buch_ruecknahme").Single());
			Assert.Contains("BonNr=77", Datenbank.Journal("ipos_buch_abgangfuerkundenretoure").Single());
			Assert.Contains("BelegNummer=B-9", Datenbank.Journal("ipos_buch_auswahlruecknahme").Single());
			// Only the return set DruckeEtikett, so exactly one label job exists, for article
			// group 2003 with BuchArt 16 and DruckTyp 1.
			string etikett = Datenbank.Journal("ipos_buch_prnj_etiketten_create").Single();
			Assert.Contains("KeyAgru=2003", etikett);
			Assert.Contains("BuchArt=16", etikett);
			Assert.Contains("DruckTyp=1", etikett);
		}

		[Fact]
		public void Zugang_fuer_Retouren_gibt_die_Schluessel_der_gebuchten_Retouren()
		{
			// Filled inside the callback so that the keys can be checked after it returns.
			IList<int> schluessel = null;
			Dienste.Rufe<IZugangFuerRetoureService>("ZugangFuerRetoureImplementation", dienst =>
			{
				Assert.False(dienst.Buche(new List<BuchungZugangFuerRetoure>
				{
					new BuchungZugangFuerRetoure { Parameter = _Parameter, KeyFiliBestand = 4, BuchDatum = DateTime.Today, RetourenKeys = new List<int> { 501, 502 } }
				}).HatFehler());
				// Asked for after Buche; one key comes back per entry of RetourenKeys, two here.
				schluessel = dienst.HoleGebuchteRetourenKeys();
			});
			Assert.Equal(2, schluessel.Count);
			// The first key equals the smallest journal id logged for this procedure, so the
			// returned keys are the ids of the journal rows written by the booking.
			Assert.Equal(schluessel[0], int.Parse(Datenbank.Lese(20, "SELECT MIN(journal_id) FROM journal WHERE journal_prozedur = 'ipos_buch_zugangfuerretoure'")));
			// The second journal entry carries the second retour key, 502, so the entries follow
			// the order of RetourenKeys.
			Assert.Contains("KeyRetoure=502", Datenbank.Journal("ipos_buch_zugangfuerretoure")[1]);
		}

		[Fact]
		public void Der_Buchungsverarbeiter_bucht_Kassenbon_Furnitur_Fedas_und_Korrekturen()
		{
			// Kept in a variable so that its BuchungsergebnisListe can be counted afterwards.
			var verarbeiter = new Buchungsverarbeiter();
			// Five booking kinds that are not opened through a service here; one result per
			// booking is expected in the processor's list.
			FehlerObjekt fehler = Dienste.BucheGebunden(verarbeiter, new List<IBuchung>
			{
				new BuchungKassenBonPositionen { Parameter = _Parameter, KeyAgru = 2006, Menge = 1, VkAkt = 30m, Gesamt = 29.95m, MwSt = 19 },
				new BuchungVerkaufFurnituren { Parameter = _Parameter, KeyAgru = 2007, Menge = 3, Buchungsdatum = DateTime.Today },
				new BuchungSwrErzeugeFedasGg { Parameter = _Parameter, FedasGg = "358", FedasRefGg = "350", Herkunft = "Kasse" },
				new BuchungVkAuswertKorrektur { Parameter = _Parameter, KeyAgru = 2008, KeyAaus = 1, AbDatum = new DateTime(2026, 3, 1) },
				new BuchungPreislagenKorrektur { Parameter = _Parameter, KeyAgru = 2009, KeyAaus = 2 }
			});

			Assert.False(fehler.HatFehler());
			Assert.Equal(5, verarbeiter.BuchungsergebnisListe.Count);
			string bon = Datenbank.Journal("ipos_buch_kassenbonpositionen").Single();
			Assert.Contains("kabp_vk_ist=30.0000", bon);
			// The rounding is Gesamt minus VkAkt: 29.95 - 30 = -0.05. With MwSt 19, the tax part
			// of that rounding is logged as -0.01.
			Assert.Contains("kabp_rundung=-0.0500", bon);
			Assert.Contains("kabp_rundung_mwst=-0.0100", bon);
			Assert.Contains("kabp_vkist_gesamt=29.9500", bon);
			Assert.Contains("Menge=3.0000", Datenbank.Journal("ipos_buch_verkauffurnituren").Single());
			Assert.Contains("FedasRefGg=350", Datenbank.Journal("ipos_buch_swrerzeugefedasgg").Single());
			Assert.Contains("AbDatum=2026-03-01", Datenbank.Journal("ipos_buch_vkauswertkorrektur").Single());
			Assert.Contains("KeyAgru=2009", Datenbank.Journal("ipos_buch_preislagenkorrektur").Single());
		}

		[Fact]
		public void Eine_fehlschlagende_Buchung_haelt_die_anderen_nicht_auf_und_verhindert_den_Druck()
		{
			// The list runs return, unbookable plain Buchung, return, and both returns ask for
			// labels.
			FehlerObjekt fehler = Dienste.BucheGebunden(new Buchungsverarbeiter(), new List<IBuchung>
			{
				new BuchungRuecknahme { Parameter = _Parameter, KeyAgru = 2010, KeyAaus = 1, PosRef = 2, Menge = 1, BuchDatum = DateTime.Today, DruckeEtikett = true },
				new Buchung { Parameter = _Parameter },
				new BuchungRuecknahme { Parameter = _Parameter, KeyAgru = 2011, KeyAaus = 1, PosRef = 2, Menge = 1, BuchDatum = DateTime.Today, DruckeEtikett = true }
			});

			// The booking of a kind no Bucher books fails alone, with the generic message.
			Assert.Equal("Die Buchung kann nicht durchgeführt werden.", fehler.ToString());
			// Both returns were booked despite the failure between them, yet no label job was
			// created: one error in the list suppresses printing for all of it.
			Assert.Equal(2, Datenbank.Journal("ipos_buch_ruecknahme").Count);
			Assert.Empty(Datenbank.Journal("ipos_buch_prnj_etiketten_create"));

			// An empty list books nothing and is no error.
			Dienste.Rufe<IVerkaufService>("VerkaufImplementation", dienst =>
				Assert.False(dienst.Buche(new List<BuchungVerkauf>()).HatFehler()));
			// An empty list must not call the sales procedure at all.
			Assert.Empty(Datenbank.Journal("ipos_buch_verkauf"));
		}

		[Fact]
		public void Etiketten_fuer_den_Bestand_ein_Auftrag_je_Artikel()
		{
			var erzeuger = new DruckjobErzeuger();
			erzeuger.Initialisiere(null);
			// One print job number, 41, is put into the emptied djob table; every created order
			// must report it as MaxDjobNr.
			Datenbank.FuehreAus(20, "INSERT INTO djob (djob_nr) VALUES (41)");
			// Three print bookings for two article groups: 2012 with two KeyAaus values and 2013
			// with one. The result is one order per article group, so 2 orders, not 3.
			FehlerObjekt fehler = erzeuger.ErzeugeEtikettenDruckJobsFuerBestand(new List<IBuchung>
			{
				_Druck(2012, 1),
				_Druck(2012, 2),
				_Druck(2013, 1)
			});

			Assert.False(fehler.HatFehler());
			IList<string> auftraege = Datenbank.Journal("ipos_buch_prnj_etiketten_bestand_create");
			Assert.Equal(2, auftraege.Count);
			// Every order carries the same Bestandsarten value and the seeded job number.
			Assert.All(auftraege, a => Assert.Contains("Bestandsarten=2", a));
			Assert.All(auftraege, a => Assert.Contains("MaxDjobNr=41", a));
		}

		/// <summary>
		/// Builds a label booking with one position, quantity 2 at KeyFili 4; only the article
		/// group and KeyAaus vary.
		/// </summary>
		private static BuchungDruck _Druck(int keyAgru, byte keyAaus)
		{
			return new BuchungDruck
			{
				Parameter = _Parameter, KeyAgru = keyAgru, KeyAaus = keyAaus, DruckeEtikett = true,
				Positionen = new List<BuchungDruckPosition> { new BuchungDruckPosition { KeyFili = 4, PosRef = 1, Menge = 2 } }
			};
		}
	}
}
