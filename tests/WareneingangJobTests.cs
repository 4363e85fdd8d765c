using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Implementationen.Buchungen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Interfaces.Buchungen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J31 through the host (WareneingangImplementation over WCF, option 1317 = 2 fills the
	/// purchase conditions) and J42 in process (WareneingangWebServiceParameterErsteller builds the
	/// booking and splits it over the open orders). All rows belong to client 38, articles 38xx;
	/// the receipt that refreshes the recommended prices has client 39, articles 39xx.
	/// </summary>
	public class WareneingangJobTests
	{
		/// <summary>
		/// Shared by _Wareneingang and _WebParameter, so every client-38 booking carries client 38,
		/// editor 8 and this user.
		/// </summary>
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = 38, UserId = "j31", Editor = 8 };

		/// <summary>
		/// xUnit creates a new instance for each test, so this cleanup runs before every test and
		/// leaves each one only its own seeded rows.
		/// </summary>
		public WareneingangJobTests()
		{
			// In the journal filter each underscore matches one character, so only calls for
			// four-digit articles 38xx are removed; client 39's journal rows are cleared in its
			// own test.
			Datenbank.FuehreAus(38,
				"DELETE FROM journal WHERE journal_parameter LIKE '%KeyAgru=38__;%'",
				"DELETE FROM opti WHERE opti_mandant = @Mandant", "DELETE FROM agru WHERE agru_mandant = @Mandant",
				"DELETE FROM raba WHERE raba_mandant = @Mandant", "DELETE FROM akek WHERE akek_mandant = @Mandant",
				"DELETE FROM akekh WHERE akek_mandant = @Mandant", "DELETE FROM akez WHERE akez_mandant = @Mandant",
				"DELETE FROM schluessel WHERE schl_mandant = @Mandant", "DELETE FROM diku WHERE diku_mandant = @Mandant",
				"DELETE FROM bkop WHERE bkop_mandant = @Mandant", "DELETE FROM bpar WHERE bpar_mandant = @Mandant",
				"DELETE FROM bpag WHERE bpag_mandant = @Mandant", "DELETE FROM arek WHERE arek_mandant = @Mandant",
				"DELETE FROM arvk WHERE arvk_mandant = @Mandant");
		}

		[Fact]
		public void Wareneingang_bucht_mit_Konditionen_EkNetto_Etiketten_und_Karteikarte()
		{
			// Supplier 3801: a general condition of 10 % (kind 5) and an article discount of 5 %
			// (kind 1), both additive: 100 gross less 15 % plus 2 costs gives 87.
			Datenbank.FuehreAus(38,
				"INSERT INTO opti (opti_mandant, opti_option, opti_wert) VALUES (@Mandant, 1317, '2')",
				"INSERT INTO agru (agru_mandant, agru_key_agru, agru_key_lief, agru_warengrp) VALUES (@Mandant, 3801, 3801, 'H12')",
				"INSERT INTO raba (raba_mandant, raba_art, raba_bez) VALUES (@Mandant, 1, 'Artikelrabatt'), (@Mandant, 2, 'Auftragsrabatt'), (@Mandant, 5, 'Skonto')",
				_Kondition(3801, 5, 1, 10, "NULL"), _Kondition(3802, 1, 2, 5, "3801"));

			// The second position names order 3801/1, but no bkop or bpar row is seeded for it
			// here; only its entered net price and condition assignment are checked.
			Dienste.Rufe<IWareneingangService>("WareneingangImplementation", dienst =>
				Assert.False(dienst.Buche(new List<BuchungWareneingang> { _Wareneingang(3801,
					new BuchungWareneingangPosition { KeyFili = 4, PosRef = 2, Menge = 3, EkBrutto = 100, EkKosten = 2, VkSoll = 199 },
					// An entered order line keeps its net price and gets no assignment.
					new BuchungWareneingangPosition { KeyFili = 4, PosRef = 3, Menge = 1, EkBrutto = 100, EkNetto = 70, BestNr = 3801, LfdNr = 1, VkSoll = 199 }) }).HatFehler()));

			// Journal returns the calls in call order, so we[0] is the first position. The
			// trailing semicolon in the filter keeps longer keys that begin with 3801 out.
			IList<string> we = Datenbank.Journal("ipos_buch_wareneingang").Where(z => z.Contains("KeyAgru=3801;")).ToList();
			// Two positions give two calls to the receipt procedure.
			Assert.Equal(2, we.Count);
			Assert.Contains("EkNetto=87.0000", we[0]);
			Assert.EndsWith(";KeyAkez=1", we[0]);
			Assert.Contains("EkNetto=70.0000", we[1]);
			Assert.EndsWith(";KeyAkez=0", we[1]);
			// Both conditions of supplier 3801 end up under the same assignment key 1, which is
			// the KeyAkez the first position carries. GROUP_CONCAT is ordered by condition key,
			// which makes the expected text fixed.
			Assert.Equal("1:3801,1:3802", Datenbank.Lese(38, "SELECT GROUP_CONCAT(CONCAT(akez_key_akez, ':', akez_key_akek) ORDER BY akez_key_akek) FROM akez WHERE akez_mandant = @Mandant"));
			// DruckeEtikett is set by _Wareneingang, so each position should produce one label
			// job.
			IList<string> etiketten = Datenbank.Journal("ipos_buch_prnj_etiketten_create").Where(z => z.Contains("KeyAgru=3801;")).ToList();
			Assert.Equal(2, etiketten.Count);
			Assert.All(etiketten, e => Assert.Contains("BuchArt=4", e));
			// DruckeKarteiKarte yields a single index-card call for the whole receipt, not one per
			// position.
			Assert.Single(Datenbank.Journal("ipos_buch_prnj_kartei_create").Where(z => z.Contains("KeyAgru=3801;")));
		}

		/// <summary>
		/// Nothing is seeded, and the constructor has deleted client 38's diku rows, so the order
		/// with a customer order finds no diku row.
		/// </summary>
		[Fact]
		public void Wareneingang_mit_Kundenbestellung_ohne_Diku_scheitert_beim_Druck()
		{
			Dienste.Rufe<IWareneingangService>("WareneingangImplementation", dienst =>
			{
				BuchungWareneingang buchung = _Wareneingang(3803, new BuchungWareneingangPosition { KeyFili = 4, PosRef = 2, Menge = 1, BestNr = 3803, LfdNr = 1 });
				// This flag is what sends the booking down the customer-order print path that
				// needs diku.
				buchung.MitKundenbestellung = true;
				FehlerObjekt fehler = dienst.Buche(new List<BuchungWareneingang> { buchung });
				// The service reports the failure in the returned FehlerObjekt rather than as a
				// fault.
				Assert.True(fehler.HatFehler());
				Assert.Contains("Druckjobs", fehler.ToString());
			});
			// The print jobs run in the booking's transaction: their failure takes the receipt back.
			Assert.Empty(Datenbank.Journal("ipos_buch_wareneingang").Where(z => z.Contains("KeyAgru=3803;")));
		}

		/// <summary>
		/// The open order line is quantity 4 with nothing received, EK 40, gross 50, costs 1 and
		/// distribution key 381, on article 3811.
		/// </summary>
		[Fact]
		public void Webservice_Wareneingang_wird_auf_offene_Dispos_verteilt()
		{
			// Order 3801 is open for 4 pieces at branch 5; the receipt of 10 at branch 9 takes
			// them at the order's prices and keeps 6 at its own, both with the order's distribution
			// key (option 5120 = 1). Options 88 and 89 are off.
			Datenbank.FuehreAus(38,
				"INSERT INTO opti (opti_mandant, opti_option, opti_wert) VALUES (@Mandant, 88, '0'), (@Mandant, 89, '0'), (@Mandant, 5120, '1')",
				"INSERT INTO bkop (bkop_mandant, bkop_bestnr, bkop_key_lief, bkop_bestart, bkop_bestellt, bkop_ueberm, bkop_statusBEST, bkop_statusWE,"
				+ " bkop_editor, bkop_editdat, bkop_Auftragsnr, bkop_Auftrag_Lief, bkop_vk_update, bkop_vorl_auftrag, bkop_filialauftrag)"
				+ " VALUES (@Mandant, 3801, 3801, 0, NOW(), 0, 0, 0, 0, NOW(), 'A-3801', 'L-3801', 0, 0, 0)",
				"INSERT INTO bpar (bpar_mandant, bpar_bestnr, bpar_lfd_nr, bpar_key_agru, bpar_key_aaus, bpar_liefzeit, bpar_status, bpar_statusBEST, bpar_statusWE,"
				+ " bpar_kurs, bpar_editor, bpar_editdat) VALUES (@Mandant, 3801, 1, 3811, 1, CURDATE(), 0, 0, 0, 1, 0, NOW())",
				"INSERT INTO bpag (bpag_mandant, bpag_bestnr, bpag_lfd_nr, bpag_key_agru, bpag_key_aaus, bpag_key_fili, bpag_pos_ref, bpag_liefzeit,"
				+ " bpag_menge, bpag_eing_menge, bpag_statusWE, bpag_ek, bpag_ek_brutto, bpag_ek_kosten, bpag_key_vert, bpag_key_akez,"
				+ " bpag_key_prlp, bpag_vk_soll_brutto, bpag_vk_soll_netto, bpag_Editdat, bpag_ek_lief) VALUES"
				+ " (@Mandant, 3801, 1, 3811, 1, 5, 3, CURDATE(), 4, 0, 0, 40, 50, 1, 381, 0, 0, 0, 0, NOW(), 0)");

			// Runs in process without the host: Erstelle reads the seeded bkop, bpar and bpag rows
			// for client 38 through _Parameter.
			IBuchungWareneingang buchung = new WareneingangWebServiceParameterErsteller().Erstelle(_WebParameter(3811, 3801, 10, 60));

			// Each position reads quantity:net:order:line:order branch:distribution. Tracing 10
			// received against 4 open gives 4 at 40 tied to 3801/1, and the remaining 6 at the
			// entered 60 with no order. Both carry 381, and both show an order branch of 0.
			Assert.Equal(new[] { "4:40:3801:1:0:381", "6:60:0:0:0:381" },
				buchung.Positionen.Select(p => $"{p.Menge:0}:{p.EkNetto:0}:{p.BestNr}:{p.LfdNr}:{p.KeyFiliBst}:{p.KeyVert}"));
		}

		[Fact]
		public void Webservice_Wareneingang_ohne_Bestellung_und_Preise_bucht_eine_Zeile_zu_null()
		{
			// No order number: the prices come from arek/arvk, which hold none for 3812, so the
			// one line keeps running number 1 and prices of 0; no open order changes it.
			IBuchungWareneingang buchung = new WareneingangWebServiceParameterErsteller().Erstelle(_WebParameter(3812, 0, 2, 60));

			// Assert.Single fails if the receipt was split over any order line.
			BuchungWareneingangPosition position = Assert.Single(buchung.Positionen);
			// Quantity 2, net 0, VK 0, order 0 and running number 1: the entered EkNetto of 60 is
			// not used when no order is given.
			Assert.Equal("2:0:0:0:1", $"{position.Menge:0}:{position.EkNetto:0}:{position.VkSoll:0}:{position.BestNr}:{position.LfdNr}");
		}

		[Fact]
		public void Wareneingang_mit_Uvp_aktualisiert_die_Verkaufspreise_zweier_Artikel()
		{
			// Client 39: article 3901 has one price for all branches up to size 3 (EK 20, VK 50),
			// 3902 one up to size 1 (EK 30, VK 70). Their orders 3901/1 and 3902/1 (order number =
			// article) plan VK 60 and 80; each article reads only its own order line.
			var parameter = new ServerParameter { Mandant = 39, UserId = "j31b", Editor = 9 };
			// The constructor only clears client 38, so client 39's tables are emptied here before
			// seeding. Article 3901 gets order lines at branches 4 and 5, and 3902 only at branch
			// 4.
			Datenbank.FuehreAus(39,
				"DELETE FROM journal WHERE journal_parameter LIKE '%KeyAgru=39__;%'", "DELETE FROM opti WHERE opti_mandant = @Mandant",
				"DELETE FROM bpag WHERE bpag_mandant = @Mandant", "DELETE FROM arek WHERE arek_mandant = @Mandant", "DELETE FROM arvk WHERE arvk_mandant = @Mandant",
				_Preis(3901, 3, 20, 50), _Preis(3902, 1, 30, 70), _Dispo(3901, 4, 2, 60), _Dispo(3901, 5, 2, 60), _Dispo(3902, 4, 1, 80));

			// All three receipts go in one call; 3903 has no arek, arvk or bpag rows.
			Dienste.Rufe<IWareneingangService>("WareneingangImplementation", dienst =>
				Assert.False(dienst.Buche(new List<BuchungWareneingang> { _Uvp(parameter, 3901), _Uvp(parameter, 3902), _Uvp(parameter, 3903) }).HatFehler()));

			// Each article takes its own order's VK from today, reduced price cleared, markup VK / EK;
			// 3901 keeps its size 3. 3903 has no prices and gets none, but is booked like the others.
			Assert.Equal("3901/0/3:60.0000:60.0000:0.0000:3.0000,3902/0/1:80.0000:80.0000:0.0000:2.6700", Datenbank.Lese(39,
				"SELECT GROUP_CONCAT(CONCAT(arvk_key_agru, '/', arvk_key_fili, '/', arvk_pos_ref, ':', arvk_vk_soll, ':', arvk_vk_akt, ':', arvk_vk_redu, ':', arvk_aufs)"
				+ " ORDER BY arvk_key_agru) FROM arvk WHERE arvk_mandant = @Mandant AND arvk_ab = CURDATE()"));
			// Each matching row contributes the four characters after "KeyAgru=", which is eight
			// characters long: "KeyAgru=3901;" gives "3901". The order is call order.
			Assert.Equal(new[] { "3901", "3902", "3903" }, Datenbank.Journal("ipos_buch_wareneingang").Where(z => z.Contains(";Mandant=39;") && z.Contains("BestNr=390"))
				.Select(z => z.Substring(z.IndexOf("KeyAgru=") + 8, 4)));
		}

		/// <summary>
		/// Builds a client-39 receipt of 2 pieces at branch 4, size 1, with the order number equal
		/// to the article and UvpAktivieren set.
		/// </summary>
		private static BuchungWareneingang _Uvp(ServerParameter parameter, int keyAgru)
		{
			return new BuchungWareneingang
			{
				Parameter = parameter, Mandant = 39, Editor = 9, KeyAgru = keyAgru, KeyAaus = 1, EingangsDatum = DateTime.Today, LieferscheinNr = "LS-" + keyAgru,
				RechnungsNr = "R-39", Rechnungsdatum = DateTime.Today, UvpAktivieren = true,
				Positionen = new List<BuchungWareneingangPosition> { new BuchungWareneingangPosition { KeyFili = 4, PosRef = 1, Menge = 2, EkBrutto = 30, BestNr = keyAgru, LfdNr = 1 } }
			};
		}

		/// <summary>
		/// Returns two INSERT statements joined by a semicolon, which FuehreAus sends as one
		/// command. Both rows start ten days ago, with net equal to gross. The arvk row is for
		/// branch 0 and reduced price 5, so the test can see the 5 cleared to 0.
		/// </summary>
		private static string _Preis(int keyAgru, byte posRef, decimal ek, decimal vk)
		{
			return "INSERT INTO arek (arek_mandant, arek_key_agru, arek_key_aaus, arek_pos_ref, arek_ab, arek_brutto, arek_netto, arek_editor, arek_editdat, arek_Kosten, arek_Rabatt)"
			     + $" VALUES (@Mandant, {keyAgru}, 1, {posRef}, CURDATE() - INTERVAL 10 DAY, {ek}, {ek}, 9, NOW(), 0, 0);"
			     + " INSERT INTO arvk (arvk_mandant, arvk_key_agru, arvk_key_aaus, arvk_key_fili, arvk_pos_ref, arvk_ab, arvk_vk_soll, arvk_vk_akt, arvk_vk_redu, arvk_aufs, arvk_aktion, arvk_editor, arvk_editdat, arvk_key_prlp, arvk_vk_auswert)"
			     + $" VALUES (@Mandant, {keyAgru}, 1, 0, {posRef}, CURDATE() - INTERVAL 10 DAY, {vk}, {vk}, 5, 0, 0, 9, NOW(), 0, {vk})";
		}

		private static string _Dispo(int keyAgru, int keyFili, byte posRef, decimal vk)
		{
			return "INSERT INTO bpag (bpag_mandant, bpag_bestnr, bpag_lfd_nr, bpag_key_agru, bpag_key_aaus, bpag_key_fili, bpag_pos_ref, bpag_liefzeit, bpag_menge, bpag_eing_menge,"
			     + " bpag_statusWE, bpag_ek, bpag_ek_brutto, bpag_ek_kosten, bpag_key_vert, bpag_key_akez, bpag_key_prlp, bpag_vk_soll_brutto, bpag_vk_soll_netto, bpag_Editdat, bpag_ek_lief)"
			     + $" VALUES (@Mandant, {keyAgru}, 1, {keyAgru}, 1, {keyFili}, {posRef}, CURDATE(), 2, 0, 0, 25, 25, 0, 0, 0, 0, {vk}, {vk}, NOW(), 0)";
		}

		private static WareneingangParameter _WebParameter(int keyAgru, int bestNr, int menge, decimal ekNetto)
		{
			return new WareneingangParameter
			{
				ServerParameter = _Parameter, Artikel = new ArtikelSuche { agru_key_agru = keyAgru, aaus_key_aaus = 1, grps_pos_ref = 3 },
				KeyFili = 9, PosRef = 3, BestNr = bestNr, LfdNr = 1, Menge = menge, EkNetto = ekNetto, OrderNr = "WS-" + keyAgru
			};
		}

		/// <summary>
		/// A client-38 receipt dated today with label and index-card printing switched on, so the
		/// print procedures are journaled.
		/// </summary>
		private static BuchungWareneingang _Wareneingang(int keyAgru, params BuchungWareneingangPosition[] positionen)
		{
			return new BuchungWareneingang
			{
				Parameter = _Parameter, Mandant = 38, Editor = 8, KeyAgru = keyAgru, KeyAaus = 1, EingangsDatum = DateTime.Today,
				LieferscheinNr = "LS-" + keyAgru, RechnungsNr = "R-1", Rechnungsdatum = DateTime.Today, DruckeEtikett = true, DruckeKarteiKarte = true,
				Positionen = positionen.ToList()
			};
		}

		/// <summary>
		/// Builds an active, additive condition of supplier 3801 valid from ten days ago. keyAgru
		/// is inserted as SQL text, so passing "NULL" makes a general condition that is not tied to
		/// any article.
		/// </summary>
		private static string _Kondition(int keyAkek, int keyRaba, int lfdNr, decimal rabatt, string keyAgru)
		{
			return "INSERT INTO akek (akek_mandant, akek_key_akek, akek_key_lief, akek_version, akek_aktiv, akek_additiv, akek_lfdNr, akek_key_raba, akek_rabatt,"
			     + " akek_datum_von, akek_editor, akek_editdat, akek_anlageeditor, akek_anlagedatum, akek_anfang, akek_key_agru, akek_buchungsrabatt)"
			     + $" VALUES (@Mandant, {keyAkek}, 3801, 0, 1, 1, {lfdNr}, {keyRaba}, {rabatt}, CURDATE() - INTERVAL 10 DAY, 8, NOW(), 8, NOW(), 0, {keyAgru}, 0)";
		}
	}
}
