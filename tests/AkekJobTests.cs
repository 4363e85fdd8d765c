using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J04 through the start: AkekImplementation as the host opens it, called by a WCF client built
	/// from IAkekService, against the SQL Server stand-in. All rows belong to client 31.
	/// </summary>
	public class AkekJobTests
	{
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = 31, Editor = 9 };

		[Fact]
		public void Konditionen_und_Zusatzrabatte_werden_gespeichert_und_nummeriert()
		{
			Bereite(
				"INSERT INTO raba (raba_mandant, raba_art, raba_bez) VALUES (31, 1, 'Artikelrabatt'), (31, 2, 'Auftragsrabatt'), (31, 5, 'Skonto')",
				"INSERT INTO lief (lief_mandant, lief_key_lief, lief_kurz, lief_lief) VALUES (31, 3101, 'Lief31', 'L31')",
				"INSERT INTO fili (fili_mandant, fili_key_fili, fili_fili, fili_kurz, fili_kommissionslager) VALUES (31, 3101, 7, 'Mitte', 0)",
				"INSERT INTO bkop (bkop_mandant, bkop_bestnr, bkop_key_lief, bkop_bestart, bkop_bestellt, bkop_ueberm, bkop_statusBEST, bkop_statusWE, bkop_Auftragsnr, bkop_editor, bkop_editdat, bkop_beig, bkop_vk_update, bkop_vorl_auftrag, bkop_filialauftrag, bkop_key_saison) "
				+ "VALUES (31, 3101, 3101, 0, NOW(), 0, 0, 0, 'J04', 9, NOW(), 'S', 0, 0, 0, 3)");

			Dienste.Rufe<IAkekService>("AkekImplementation", dienst =>
			{
				// The condition with discount kind 0 is empty: it takes a key but is not stored.
				var heute = DateTime.Today;
				Assert.False(dienst.SpeichereListe(_Parameter, new List<Akek>
				{
					Kondition(5, 1, 10m, heute, 3101), Kondition(0, 4, 1m, null, null),
					Kondition(5, 2, 5m, null, null), Kondition(5, 7, 1m, heute.AddDays(-1), null)
				}).HatFehler());
				Assert.Equal("1:1,3:2,4:7", Datenbank.Lese(31, "SELECT GROUP_CONCAT(CONCAT(akek_key_akek, ':', akek_lfdNr) ORDER BY akek_key_akek) FROM akek WHERE akek_mandant = 31"));
				Assert.Equal(7, dienst.HoleLaufendeNummer(_Parameter, 3101));

				// Order discount (kind 2) and multiplied article discount (kind 1); the second call
				// finds the order discount again and only changes its rate.
				var zusatzrabatte = new ErweiterteZusatzrabatte { Auftragsrabatt = 3m, Artikelrabatt = 2m, SummierungsArtArtikel = RabattSummierungsArt.Multipliziert };
				Assert.False(dienst.SpeichereZusatzrabatte(_Parameter, 3101, 3101, 3101, zusatzrabatte).HatFehler());
				zusatzrabatte.Auftragsrabatt = 4m;
				Assert.False(dienst.SpeichereZusatzrabatte(_Parameter, 3101, 3101, 3101, zusatzrabatte).HatFehler());
				Assert.Equal("2:4.0000:1,1:2.0000:0", Datenbank.Lese(31, "SELECT GROUP_CONCAT(CONCAT(akek_key_raba, ':', akek_rabatt, ':', akek_additiv) ORDER BY akek_key_akek) FROM akek WHERE akek_mandant = 31 AND akek_key_raba IN (1, 2)"));
			});

			// A fresh instance: SpeichereZusatzrabatte leaves its instance bound to its closed transaction.
			Dienste.Rufe<IAkekService>("AkekImplementation", dienst =>
			{
				var heute = DateTime.Today;

				// Valid today: conditions 1 and 2 (sorted by number as stored); the order discount
				// follows them with 3, the article discount with 4.
				ErweiterteRabattParameter kalkulation = dienst.HoleRabattkalkulationFuer(_Parameter,
					new KonditionFilterParameter { KeyLief = 3101, KeyAgru = 3101, BestellNr = 3101 });
				Assert.Equal("2:3,1:4,5:1,5:2", string.Join(",", kalkulation.AkekListe.Select(k => k.akek_key_raba + ":" + k.akek_lfdnr)));
				Assert.Equal(new object[] { 4m, 2m, RabattSummierungsArt.Multipliziert, "7 Mitte", "Skonto" },
					new object[] { kalkulation.Zusatzrabatte.Auftragsrabatt, kalkulation.Zusatzrabatte.Artikelrabatt,
					               kalkulation.Zusatzrabatte.SummierungsArtArtikel, kalkulation.AkekListe[2].Filiale, kalkulation.AkekListe[2].RabattArt });

				// A condition that starts only after the delivery date (today) is left out; the order and
				// article discounts follow the rest.
				Datenbank.FuehreAus(31, "UPDATE akek SET akek_datum_von = CURDATE() + INTERVAL 1 DAY WHERE akek_mandant = 31 AND akek_key_akek = 3");
				Assert.Equal("2:2,1:3,5:1", string.Join(",", dienst.HoleRabattkalkulationFuer(_Parameter,
					new KonditionFilterParameter { KeyLief = 3101, KeyAgru = 3101, BestellNr = 3101 }).AkekListe.Select(k => k.akek_key_raba + ":" + k.akek_lfdnr)));
				Datenbank.FuehreAus(31, "UPDATE akek SET akek_datum_von = CURDATE() - INTERVAL 10 DAY WHERE akek_mandant = 31 AND akek_key_akek = 3");

				// Goods receipt at noon: a condition ending today still holds, order discounts do not.
				var fuerWe = dienst.HoleKonditionenFuerWe(_Parameter,
					new KonditionFilterParameter { KeyLief = 3101, KeyAgru = 3101, Warengruppe = "A", Liefertermin = heute.AddHours(12) });
				Assert.Equal("1:0,5:1,5:2", string.Join(",", fuerWe.Select(k => k.akek_key_raba + ":" + k.akek_lfdnr)));

				// General conditions of the supplier: ending today or open-ended, not the expired one.
				var allgemein = dienst.HoleEkKonditionenFuerLieferanten(_Parameter, new List<string> { "L31" });
				Assert.Equal("Lief31:1,Lief31:2", string.Join(",", allgemein.Select(k => k.LiefKurz + ":" + k.akek_lfdnr)));

				// Changed in an order, a general condition becomes a booking discount of its own (key 7).
				Akek kopie = dienst.SpeichereKonditionenVonAuftragsbearbeitung(_Parameter, new List<Akek> { kalkulation.AkekListe[3] }).Single();
				Assert.Equal(new object[] { 7, true }, new object[] { kopie.akek_key_akek, kopie.akek_buchungsrabatt });
				Assert.Equal("2:1", Datenbank.Lese(31, "SELECT CONCAT(akek_lfdNr, ':', akek_buchungsrabatt) FROM akek WHERE akek_mandant = 31 AND akek_key_akek = 7"));

				// Only new conditions are stored; the empty one (kind 0) takes key 9 but is not stored.
				List<Akek> neue = dienst.SpeichereNeueKonditionen(_Parameter, new List<Akek> { Kondition(5, 8, 1m, null, null), Kondition(0, 9, 1m, null, null) });
				Assert.Equal(new[] { 8, 9 }, neue.Select(k => k.akek_key_akek));
				Assert.Equal("8", Datenbank.Lese(31, "SELECT GROUP_CONCAT(akek_key_akek) FROM akek WHERE akek_mandant = 31 AND akek_key_akek > 7"));

				// Sent back unchanged, a read condition is not written; changed, it is. A new one gets key 10.
				Akek acht = dienst.HoleAlleFuerFilter(_Parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Equals, Operator.SelectIn, "akek_key_akek", "8")).Single();
				Datenbank.FuehreAus(31, "UPDATE akek SET akek_rabatt = 6 WHERE akek_mandant = 31 AND akek_key_akek = 8");
				Assert.Equal(new[] { 8, 10 }, dienst.SpeichereKonditionen(_Parameter, new List<Akek> { acht, Kondition(5, 10, 2m, null, null) }).Select(k => k.akek_key_akek));
				string neueZeilen = "SELECT GROUP_CONCAT(CONCAT(akek_key_akek, ':', akek_lfdNr, ':', akek_rabatt) ORDER BY akek_key_akek) FROM akek WHERE akek_mandant = 31 AND akek_key_akek > 7";
				Assert.Equal("8:8:6.0000,10:10:2.0000", Datenbank.Lese(31, neueZeilen));
				acht.akek_lfdnr = 11;
				dienst.SpeichereKonditionen(_Parameter, new List<Akek> { acht });
				Assert.Equal("8:11:1.0000,10:10:2.0000", Datenbank.Lese(31, neueZeilen));
			});
		}

		[Fact]
		public void Ohne_Serverparameter_oder_Filter_kommen_Ersatzwerte()
		{
			Bereite();

			Dienste.Rufe<IAkekService>("AkekImplementation", dienst =>
			{
				Assert.Equal(-1, dienst.HoleLaufendeNummer(null, 3101));
				Assert.Empty(dienst.HoleRabattkalkulationFuer(_Parameter, null).AkekListe);
				// A list that cannot be saved is reported as an error, not as success.
				Assert.True(dienst.SpeichereListe(_Parameter, null).HatFehler());
			});
		}

		internal static Akek Kondition(short keyRaba, int lfdNr, decimal rabatt, DateTime? bis, int? keyFili)
		{
			return new Akek
			{
				akek_mandant = 31, akek_key_lief = 3101, akek_aktiv = true, akek_additiv = true, akek_lfdnr = lfdNr,
				akek_key_raba = keyRaba, akek_rabatt = rabatt, akek_datum_von = DateTime.Today.AddDays(-10), akek_datum_bis = bis,
				akek_key_fili = keyFili, akek_editor = 9, akek_editdat = DateTime.Now, akek_anlageeditor = 9,
				akek_anlagedatum = DateTime.Now, Status = ElementStatus.Neu
			};
		}

		/// <summary>
		/// Removes every row of client 31 from the job's tables, then runs the given statements.
		/// </summary>
		internal static void Bereite(params string[] statements)
		{
			var alle = new List<string>();
			foreach (string tabelle in new[] { "akek", "akez", "raba", "fili", "bkop", "lief" })
			{
				alle.Add("DELETE FROM " + tabelle + " WHERE " + tabelle + "_mandant = 31");
			}
			alle.Add("DELETE FROM akekh WHERE akek_mandant = 31");
			alle.Add("DELETE FROM schluessel WHERE schl_mandant = 31");
			alle.AddRange(statements);
			Datenbank.FuehreAus(31, alle.ToArray());
		}
	}
}
