/*
 * Checks the article price service for client 32. The first test seeds purchase (arek) and sales
 * (arvk) prices at day offsets plus the markup tables for supplier articles, suppliers, product
 * groups and the client. It then reads current prices, history, future dates, branch prices and
 * markups. The second test saves a price with a discount list and checks the price tier, the
 * discount rows and the correction journal entries. _Bereite clears all involved tables before
 * running the rows that _Preis builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J07 and J08 through the start: ArtikelpreiseImplementation as the host opens it, called by a
	/// WCF client built from IArtikelpreiseService (client 32, articles 3201-3203).
	/// </summary>
	public class ArtikelpreiseJobTests
	{
		private const byte _Mandant = 32;
		/// <summary>
		/// Editor 7 matches the arek_editor and arvk_editor written by _Preis and the objects saved
		/// below.
		/// </summary>
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = _Mandant, Editor = 7, UserId = "j07" };

		[Fact]
		public void Preise_und_Kalkulation_werden_gelesen()
		{
			// Article 3201 gets prices for branch 0 (positions 1 and 2) and branch 5 (position 1)
			// from ten days ago, plus a branch 0 price starting in ten days. akvk holds two rules
			// for supplier 3201 in group J07. Supplier 3202 has no markup and 3203 has 3. Groups
			// J07 and J08 carry 2.5 and 2.7, and the client carries 2.2.
			_Bereite(
				_Preis(3201, 1, 0, -10, 10m, 29.95m), _Preis(3201, 2, 0, -10, 11m, 31.95m), _Preis(3201, 1, 5, -10, 10m, 27.95m),
				_Preis(3201, 1, 0, 10, 12m, 34.95m),
				"INSERT INTO akvk (akvk_mandant, akvk_key_lief, akvk_warengrp, akvk_bis_ek, akvk_kalkulation, akvk_multiplikator, akvk_zugabe) VALUES "
					+ "(@Mandant, 3201, 'J07', 20, 2.8, NULL, NULL), (@Mandant, 3201, 'J07', 100, 2.4, 1, 0.5)",
				"INSERT INTO lief (lief_mandant, lief_key_lief, lief_aufs) VALUES (@Mandant, 3202, NULL), (@Mandant, 3203, 3)",
				"INSERT INTO wgru (wgru_mandant, wgru_warengrp, wgru_aufs) VALUES (@Mandant, 'J07', 2.5), (@Mandant, 'J08', 2.7)",
				"INSERT INTO mans (mans_mandant, mans_aufs) VALUES (@Mandant, 2.2)");

			Dienste.Rufe<IArtikelpreiseService>("ArtikelpreiseImplementation", dienst =>
			{
				// Today's prices are those of ten days ago; they hold until the day before the next one.
				Artikelpreise preise = dienst.LadeArtikelpreise(_Parameter, 3201, 1);
				// The future 34.95 row is absent. The strings are sorted because the order is not
				// asserted.
				Assert.Equal(new[] { "0/1:29.95", "0/2:31.95", "5/1:27.95" },
					preise.Preise.Select(p => p.Vk.arvk_key_fili + "/" + p.Vk.arvk_pos_ref + ":" + p.Vk.arvk_vk_akt.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)).OrderBy(x => x));
				// The future price starts at today + 10, so the current prices end at today + 9.
				Assert.Equal(DateTime.Today.AddDays(9), preise.BisDatum);
				// The history counts all four seeded sales rows, including the future one.
				Assert.Equal(4, dienst.LadeArtikelpreiseMitHistorie(_Parameter, 3201, 1).Preise.Count);
				Assert.Equal(new[] { DateTime.Today.AddDays(10) }, dienst.HoleAlleDatumswerteVonZukuenftigenPreisen(_Parameter, 3201, 1));
				// An article without prices gives an empty list, not an error.
				Assert.Empty(dienst.LadeArtikelpreise(_Parameter, 3209, 1).Preise);

				// The branch's own price wins over the one of all branches; another branch gets that one.
				Assert.Equal(27.95m, dienst.HoleAktuelleVerkaufsPreiseFuer(_Parameter, 3201, 1, 5, 1, DateTime.Now).arvk_vk_akt);
				Assert.Equal(29.95m, dienst.HoleAktuelleVerkaufsPreiseFuer(_Parameter, 3201, 1, 6, 1, DateTime.Now).arvk_vk_akt);

				// Markup: the supplier's article rules, else supplier, product group, client (supplier
				// 3202 has none, its group 2.5).
				Assert.Equal(new[] { "20:2.8", "100:2.4" }, dienst.ErmittleKalkulationFuer(_Parameter, _Agru(3201, "J07")).Select(_Text));
				// Supplier 3202's lief_aufs is NULL, so J07's 2.5 applies.
				Assert.Equal(new[] { "2.5" }, dienst.ErmittleKalkulationFuer(_Parameter, _Agru(3202, "J07")).Select(k => _Zahl(k.Kalkulation)));

				// Keys are checked before the database is asked.
				Assert.Throws<FaultException>(() => dienst.LadeArtikelpreise(_Parameter, 0, 1));
			});

			// One instance asked in turn gives each supplier and product group its own markup.
			var implementation = new ElvoNex.Implementationen.Buchungen.ArtikelpreiseImplementation();
			// 3202 with J07 gives the group's 2.5, 3203's own 3 beats J07, and 3202 with J08 gives
			// 2.7. A value from one call must not carry over into the next. The client's 2.2 is
			// never reached.
			Assert.Equal(new[] { "2.5", "3", "2.7" }, new[] { _Agru(3202, "J07"), _Agru(3203, "J07"), _Agru(3202, "J08") }
				.Select(agru => _Zahl(implementation.ErmittleKalkulationFuer(_Parameter, agru)[0].Kalkulation)));
		}

		[Fact]
		public void Preise_werden_mit_Preislage_Rabatt_und_Auswertungskorrektur_gespeichert()
		{
			// Article 3202 gets a price from ten days ago and one starting in five days. Tier
			// group 1 has tiers 20, 50 and 100, and group 2 has 40.
			_Bereite(
				_Preis(3202, 1, 0, -10, 10m, 29.95m), _Preis(3202, 1, 0, 5, 12m, 34.95m),
				"INSERT INTO prlp (prlp_mandant, prlp_prlg, prlp_key_prlp, prlp_preis) VALUES (@Mandant, '1', 1, 20), (@Mandant, '1', 2, 50), (@Mandant, '1', 3, 100), (@Mandant, '2', 1, 40)");

			Dienste.Rufe<IArtikelpreiseService>("ArtikelpreiseImplementation", dienst =>
			{
				// Only the first discount is positive. The zero-valued "leer" entry must not be
				// stored.
				var neu = new Artikelpreise
				{
					PreisAusAktionNehmen = true,
					RabattListe = new List<RabattKalkulationPosition>
					{
						new RabattKalkulationPosition { Wert = 5, Aktiv = true, Text = "Aktion", SummierungsArt = RabattSummierungsArt.Additiv },
						new RabattKalkulationPosition { Wert = 0, Text = "leer" }
					}
				};
				// Both prices are new for branch 0 from today. The evaluation price of 25 differs
				// from the 10 that _Preis writes, which triggers the evaluation correction.
				neu.Preise.Add(new PreisPosition
				{
					Ek = new Arek { arek_mandant = _Mandant, arek_key_agru = 3202, arek_key_aaus = 1, arek_pos_ref = 1, arek_ab = DateTime.Today, arek_ek_waer = "EUR", arek_brutto = 12, arek_netto = 11, arek_editor = 7, arek_editdat = DateTime.Now, Status = ElementStatus.Neu },
					Vk = new Arvk { arvk_mandant = _Mandant, arvk_key_agru = 3202, arvk_key_aaus = 1, arvk_key_fili = 0, arvk_pos_ref = 1, arvk_ab = DateTime.Today, arvk_vk_soll = 30, arvk_vk_akt = 30, arvk_vk_auswert = 25, arvk_editor = 7, arvk_editdat = DateTime.Now, Status = ElementStatus.Neu }
				});
				Assert.False(dienst.Speichere(_Parameter, neu).HatFehler());

				// The future price is gone; today's price has tier 2 of tier group 1 (first above 30)
				// and points to the discount positions of the one positive discount.
				Assert.Equal("0", Datenbank.Lese(_Mandant, "SELECT COUNT(*) FROM arek WHERE arek_mandant = @Mandant AND arek_key_agru = 3202 AND arek_ab > NOW()"));
				Assert.Equal("0", Datenbank.Lese(_Mandant, "SELECT COUNT(*) FROM arvk WHERE arvk_mandant = @Mandant AND arvk_key_agru = 3202 AND arvk_ab > NOW()"));
				// The result is read as "group/tier" from today's sales row.
				Assert.Equal("1/2", Datenbank.Lese(_Mandant, "SELECT CONCAT(arvk_prlg, '/', arvk_key_prlp) FROM arvk WHERE arvk_mandant = @Mandant AND arvk_key_agru = 3202 AND arvk_ab = CURDATE()"));
				// The purchase row points to the discount head. Its key is parsed to an int before
				// it is placed in the next query.
				string keyPrak = Datenbank.Lese(_Mandant, "SELECT arek_key_prak FROM arek WHERE arek_mandant = @Mandant AND arek_key_agru = 3202 AND arek_ab = CURDATE()");
				// Only the positive discount is stored, as position 1 with 5.0000 and additive
				// flag 1.
				Assert.Equal("1:Aktion:5.0000:1", Datenbank.Lese(_Mandant, "SELECT GROUP_CONCAT(CONCAT(prap_posnr, ':', prap_bez, ':', prap_rabatt, ':', prap_additiv)) FROM prap WHERE prap_mandant = @Mandant AND prap_key_prak = " + int.Parse(keyPrak)));
				// The discount head is keyed by the article 3202, with type A, variant 1 and one
				// rabf line.
				Assert.Equal("A/1/1", Datenbank.Lese(_Mandant, "SELECT CONCAT(rabk_typ, '/', rabk_key_aaus, '/', (SELECT COUNT(*) FROM rabf WHERE rabf_mandant = @Mandant AND rabf_key_rabk = 3202)) FROM rabk WHERE rabk_mandant = @Mandant AND rabk_key_rabk = 3202"));

				// The evaluation price (10 → 25) and the target price changed: both corrections are booked.
				Assert.Equal(new[] { "KeyAgru=3202;KeyAaus=1" }, Datenbank.Journal("ipos_buch_vkauswertkorrektur").Where(z => z.StartsWith("KeyAgru=3202;")).Select(z => z.Substring(0, z.IndexOf(";AbDatum"))));
				Assert.Single(Datenbank.Journal("ipos_buch_preislagenkorrektur").Where(z => z.Contains("KeyAgru=3202;")));

				// Saved again with only the target price changed (30 → 35): the price tiers are corrected again.
				neu.RabattListe = null;
				neu.Preise[0].Vk.arvk_vk_soll = 35;
				Assert.False(dienst.Speichere(_Parameter, neu).HatFehler());
				// The count rises from 1 to 2, so the second save booked exactly one more tier
				// correction.
				Assert.Equal(2, Datenbank.Journal("ipos_buch_preislagenkorrektur").Count(z => z.Contains("KeyAgru=3202;")));

				// A null price object is refused with a fault.
				Assert.Throws<FaultException>(() => dienst.Speichere(_Parameter, null));
			});
		}

		private static void _Bereite(params string[] zeilen)
		{
			// In the LIKE pattern, '_' matches one character, so journal rows for articles
			// 3200–3209 are removed. The journal counts asserted above therefore start from zero.
			var statements = new List<string>
			{
				"DELETE FROM arek WHERE arek_mandant = @Mandant", "DELETE FROM arvk WHERE arvk_mandant = @Mandant",
				"DELETE FROM akvk WHERE akvk_mandant = @Mandant", "DELETE FROM lief WHERE lief_mandant = @Mandant",
				"DELETE FROM wgru WHERE wgru_mandant = @Mandant", "DELETE FROM mans WHERE mans_mandant = @Mandant",
				"DELETE FROM prlp WHERE prlp_mandant = @Mandant", "DELETE FROM rabk WHERE rabk_mandant = @Mandant",
				"DELETE FROM rabf WHERE rabf_mandant = @Mandant", "DELETE FROM prap WHERE prap_mandant = @Mandant",
				"DELETE FROM journal WHERE journal_prozedur IN ('ipos_buch_vkauswertkorrektur', 'ipos_buch_preislagenkorrektur') AND journal_parameter LIKE 'KeyAgru=320_;%'"
			};
			// The caller's rows run after all deletes, in the order given.
			statements.AddRange(zeilen);
			Datenbank.FuehreAus(_Mandant, statements.ToArray());
		}

		private static string _Preis(int keyAgru, byte posRef, int keyFili, int tage, decimal ek, decimal vk)
		{
			// Offsets are in days from CURDATE(), so -10 means ten days ago and 10 means ten days
			// ahead.
			string ab = "CURDATE() + INTERVAL " + tage + " DAY";
			// Only branch 0 gets a purchase row; branch prices get only a sales row. The invariant
			// culture writes a decimal point, and ek is used as both brutto and netto.
			string insertEk = keyFili != 0 ? string.Empty :
				"INSERT INTO arek (arek_mandant, arek_key_agru, arek_key_aaus, arek_pos_ref, arek_ab, arek_brutto, arek_netto, arek_editor, arek_editdat, arek_Kosten, arek_Rabatt) VALUES "
				+ string.Format("(@Mandant, {0}, 1, {1}, {2}, {3}, {3}, 7, NOW(), 0, 0); ", keyAgru, posRef, ab, ek.ToString(System.Globalization.CultureInfo.InvariantCulture));
			// The purchase and sales inserts share one string, separated by "; ". vk fills both
			// target and current price, and the evaluation price is always 10.
			return insertEk + "INSERT INTO arvk (arvk_mandant, arvk_key_agru, arvk_key_aaus, arvk_key_fili, arvk_pos_ref, arvk_ab, arvk_vk_soll, arvk_vk_akt, arvk_vk_redu, arvk_aufs, arvk_aktion, arvk_editor, arvk_editdat, arvk_key_prlp, arvk_vk_auswert) VALUES "
				+ string.Format("(@Mandant, {0}, 1, {1}, {2}, {3}, {4}, {4}, 0, 0, 0, 7, NOW(), 0, 10)", keyAgru, keyFili, posRef, ab, vk.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		private static Agru _Agru(int keyLief, string warengruppe)
		{
			// The product group key is always 3201; only supplier and product group vary between
			// calls.
			return new Agru { agru_mandant = _Mandant, agru_key_agru = 3201, agru_key_lief = keyLief, agru_warengrp = warengruppe };
		}

		private static string _Text(VkKalkulation kalkulation)
		{
			return _Zahl(kalkulation.BisEk) + ":" + _Zahl(kalkulation.Kalkulation);
		}

		private static string _Zahl(decimal wert)
		{
			// "0.##" drops trailing zeros, so 2.80 becomes "2.8" and 3.00 becomes "3".
			return wert.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
