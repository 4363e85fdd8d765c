/*
 * Checks the order header service for client 11. The first test seeds orders 36–40 with set order
 * numbers, a position, two order-reference rows and a distribution row. It then creates and saves
 * new orders, reads them several ways, marks them ordered and changes season, EDI data, notes,
 * status and supplier. The second test saves an order whose number is already taken. _Bereite
 * clears the client's tables and its key row first, so generated order keys start at 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Tests
{
	/// <summary>
	/// J09 through the start: BkopImplementation as the host opens it, called by a WCF client built
	/// from IBkopService, against the SQL Server stand-in. All rows belong to client 11.
	/// </summary>
	public class BkopJobTests
	{
		/// <summary>
		/// Editor 9 matches the editor of seeded rows and of _FuerClient.
		/// </summary>
		private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = 11, Editor = 9 };

		[Fact]
		public void Auftraege_werden_angelegt_gelesen_bestellt_und_geaendert()
		{
			// The UPDATE moves orders 38 and 39 to delivery branch 4, season 5 and distribution
			// key 3. It shifts their order date by bestnr - 38 days, so 38 keeps today and 39 gets
			// yesterday.
			_Bereite(
				"INSERT INTO sais (sais_mandant, sais_key_saison) VALUES (11, 5), (11, 7)",
				_Auftrag(36, "J09A1", 9100), _Auftrag(37, "J09_X", 9100), _Auftrag(38, "J09_1", 9100),
				_Auftrag(39, "J09_2", 9100), _Auftrag(40, "41", 9100),
				"INSERT INTO bpar (bpar_mandant, bpar_bestnr, bpar_lfd_nr, bpar_key_agru, bpar_key_aaus, bpar_liefzeit, bpar_status, bpar_statusBEST, bpar_statusWE, bpar_kurs, bpar_editor, bpar_editdat) VALUES (11, 1, 1, 9101, 0, NOW(), 0, 0, 0, 1, 9, NOW())",
				"INSERT INTO bkor (bkor_mandant, bkor_bestnr) VALUES (11, 1), (11, 40)",
				"INSERT INTO bebw (bebw_mandant, bebw_nummer, bebw_key_fili, bebw_key_agru, bebw_key_aaus, bebw_pos_ref, bebw_menge, bebw_bestellnr) VALUES (11, 1, 1, 9101, 0, 1, 3, 2)",
				"UPDATE bkop SET bkop_key_fili_Lieferort = 4, bkop_key_saison = 5, bkop_key_vert = 3, bkop_bestellt = bkop_bestellt - INTERVAL bkop_bestnr - 38 DAY WHERE bkop_mandant = 11 AND bkop_bestnr IN (38, 39)");

			Dienste.Rufe<IBkopService>("BkopImplementation", dienst =>
			{
				// The highest order key is 40 and "41" is taken, so the first free number is "42";
				// the season is the client's latest one.
				Bkop erster = dienst.ErstelleNeuenAuftrag(_Parameter, 9101, null);
				// Values are compared as boxed objects, so each expected one carries the
				// property's exact type (short?, byte).
				Assert.Equal(new object[] { "42", (short?)7, "S", (byte)0, (byte)0 },
					new object[] { erster.bkop_auftragsnr, erster.bkop_key_saison, erster.bkop_beig, erster.bkop_statusbest, erster.bkop_statuswe });
				// _FuerClient fills client, editor and edit date before the save.
				Assert.False(dienst.Speichere(_Parameter, _FuerClient(erster)).HatFehler());

				Bkop zweiter = dienst.ErstelleNeuenAuftragMitPraefix(_Parameter, 9102, 3, "EU");
				// With 42 now taken, the next number is 43, written after the prefix.
				Assert.Equal("EU43", zweiter.bkop_auftragsnr);
				Assert.False(dienst.Speichere(_Parameter, _FuerClient(zweiter)).HatFehler());

				// The key generator gave the order keys 1 and 2.
				Assert.Equal(1, dienst.HoleBkopFuer(_Parameter, "42").bkop_bestnr);
				Bkop gelesen = dienst.HoleBkopFuerBestellnummer(_Parameter, 2);
				Assert.Equal(new object[] { "EU43", 9102, (int?)3 }, new object[] { gelesen.bkop_auftragsnr, gelesen.bkop_key_lief, gelesen.bkop_key_vert });
				Assert.Null(dienst.HoleBkopFuer(_Parameter, "99"));
				// Order 2 is the only open order of supplier 9102.
				Assert.Equal(2, dienst.HoleJuengstenOffenenAuftrag(_Parameter, 9102).bkop_bestnr);
				Assert.Equal(1, dienst.SucheOffenenAuftrag(_Parameter, 9101, "S", null).bkop_bestnr);
				// Order 1 has no delivery branch, so asking for branch 4 finds nothing.
				Assert.Null(dienst.SucheOffenenAuftrag(_Parameter, 9101, "S", 4));
				Assert.Equal(9101, dienst.HoleKeyLiefDerLetztenBestellungFuer(_Parameter, 9101));
				// 9199 has no order, so the result is null.
				Assert.Null(dienst.HoleKeyLiefDerLetztenBestellungFuer(_Parameter, 9199));

				// Only "<base>_<digits>" counts: not "J09_X", nor "J09A1" (the underscore is literal).
				Assert.Equal("J09_2", dienst.HoleLetzteAuftragsnummer(_Parameter, "J09"));
				// Both valid numbers are listed, with J09_2 first, the same one
				// HoleLetzteAuftragsnummer returns.
				Assert.Equal(new[] { "J09_2", "J09_1" }, dienst.HoleAuftragsnummern(_Parameter, "J09"));

				Assert.False(dienst.SetzeStatusAufBestellt(_Parameter, new List<int> { 1 }).HatFehler());
				Assert.False(dienst.SetzeStatusAufBestelltUndDruckDatum(_Parameter, new List<int> { 2 }).HatFehler());
				Bkop bestellt1 = dienst.HoleBkopFuerBestellnummer(_Parameter, 1);
				Bkop bestellt2 = dienst.HoleBkopFuerBestellnummer(_Parameter, 2);
				// Both calls set the goods-in status to 1. Only the second also stamps the print
				// date.
				Assert.Equal(new byte[] { 1, 1 }, new[] { bestellt1.bkop_statuswe, bestellt2.bkop_statuswe });
				Assert.Null(bestellt1.bkop_gedruckt);
				Assert.NotNull(bestellt2.bkop_gedruckt);
				// With status 1, order 2 no longer counts as open for 9102.
				Assert.Null(dienst.HoleJuengstenOffenenAuftrag(_Parameter, 9102));

				// The season goes to bkop, bkor and bebw of the given orders only.
				Assert.False(dienst.AktualisiereAuftragsSaison(_Parameter, 5, new List<int> { 1, 2 }).HatFehler());
				Assert.Equal((short?)5, dienst.HoleBkopFuerBestellnummer(_Parameter, 2).bkop_key_saison);
				// Order 40's reference row keeps no season, because only orders 1 and 2 were
				// given.
				Assert.Equal("1:5,40:", Datenbank.Lese(11, "SELECT GROUP_CONCAT(CONCAT(bkor_bestnr, ':', IFNULL(bkor_key_saison_dispo, '')) ORDER BY bkor_bestnr) FROM bkor WHERE bkor_mandant = 11"));
				Assert.Equal("5", Datenbank.Lese(11, "SELECT bebw_key_saison_dispo FROM bebw WHERE bebw_mandant = 11"));
				// Season 0 is refused with an error.
				Assert.True(dienst.AktualisiereAuftragsSaison(_Parameter, 0, new List<int> { 1 }).HatFehler());

				// The first EDI order number stays when the file is sent again.
				Assert.False(dienst.AktualisiereEdiDateiInfos(_Parameter, 1, "best1.edi", "EDI-1").HatFehler());
				// The second call replaces the file name, but the EDI number stays EDI-1.
				Assert.False(dienst.AktualisiereEdiDateiInfos(_Parameter, 1, "best2.edi", "EDI-2").HatFehler());
				// These two return an empty error list on success.
				Assert.Empty(dienst.AktualisiereBemerkung(_Parameter, 1, "Bitte pünktlich"));
				Assert.Empty(dienst.AktualisiereArtEdiPdf(_Parameter, 1, 2));
				dienst.AktualisiereMitStatusWeUndAuftragsNrLieferant(_Parameter, 1, 3, "L-77", "Hinweis");
				Bkop geaendert = dienst.HoleBkopFuerBestellnummer(_Parameter, 1);
				Assert.Equal(new object[] { "best2.edi", "EDI-1", "Bitte pünktlich", (byte?)2, (byte)3, "L-77", "Hinweis" },
					new object[] { geaendert.bkop_best_datei, geaendert.bkop_auftrag_edi, geaendert.bkop_memo, geaendert.bkop_art_edi,
					               geaendert.bkop_statuswe, geaendert.bkop_auftrag_lief, geaendert.bkop_hinweis });

				// The youngest open order for delivery branch, season and distribution key (null asks for
				// NULL); on an error an empty order.
				Assert.Equal(38, dienst.HoleJuengsteOffeneAuftragMitSaisonUndLieferort(_Parameter, 9100, "S", 4, 5, 3).bkop_bestnr);
				Assert.Null(dienst.HoleJuengsteOffeneAuftragMitSaisonUndLieferort(_Parameter, 9100, "S", 4, null, 3));
				// A null parameter makes the call fail, and the result is an empty order with
				// bestnr 0.
				Assert.Equal(0, dienst.HoleJuengsteOffeneAuftragMitSaisonUndLieferort(null, 9100, "S", 4, 5, 3).bkop_bestnr);
				Assert.False(dienst.AktualisiereLieferant(_Parameter, "J09_1", 9105).HatFehler());
				// J09_1 (order 38) now belongs to 9105, so 39 is the youngest match left.
				Assert.Equal(39, dienst.HoleJuengsteOffeneAuftragMitSaisonUndLieferort(_Parameter, 9100, "S", 4, 5, 3).bkop_bestnr);

				// An order sent back unchanged writes nothing; changed, it is written as sent.
				Bkop auftrag = dienst.HoleBkopFuerBestellnummer(_Parameter, 39);
				// The memo is changed behind the service, so the object read above no longer
				// matches the row.
				Datenbank.FuehreAus(11, "UPDATE bkop SET bkop_memo = 'DB' WHERE bkop_mandant = 11 AND bkop_bestnr = 39");
				Assert.False(dienst.AktualisiereAuftrag(_Parameter, auftrag).HatFehler());
				// The unchanged object did not overwrite the memo set directly in the table.
				Assert.Equal("DB", Datenbank.Lese(11, "SELECT bkop_memo FROM bkop WHERE bkop_mandant = 11 AND bkop_bestnr = 39"));
				auftrag.bkop_memo = "Neu";
				Assert.False(dienst.AktualisiereAuftrag(_Parameter, auftrag).HatFehler());
				// The changed object is written whole, keeping supplier 9100 and season 5 from
				// what was sent.
				Assert.Equal("Neu:9100:5", Datenbank.Lese(11, "SELECT CONCAT(bkop_memo, ':', bkop_key_lief, ':', bkop_key_saison) FROM bkop WHERE bkop_mandant = 11 AND bkop_bestnr = 39"));
				// An empty order comes back as an error text naming ArgumentException.
				Assert.Contains("ArgumentException", dienst.AktualisiereAuftrag(_Parameter, new Bkop()).Fehlermeldung());
			});
		}

		[Fact]
		public void Eine_vergebene_Auftragsnummer_wird_abgewiesen()
		{
			// Only order 5 exists, with number "J09-7".
			_Bereite(_Auftrag(5, "J09-7", 9100));

			Dienste.Rufe<IBkopService>("BkopImplementation", dienst =>
			{
				// The new order gets the taken number before it is saved.
				Bkop doppelt = _FuerClient(dienst.ErstelleNeuenAuftrag(_Parameter, 9101, null));
				doppelt.bkop_auftragsnr = "J09-7";

				FehlerObjekt fehler = dienst.Speichere(_Parameter, doppelt);

				Assert.Equal("Die Auftragsnummer ist bereits vorhanden.", fehler.Fehlermeldungen.Single().Anzeigetext);
				// Order 5 is still the only order.
				Assert.Equal("5", Datenbank.Lese(11, "SELECT GROUP_CONCAT(bkop_bestnr) FROM bkop WHERE bkop_mandant = 11"));
				// A refused order takes no key.
				Assert.Null(Datenbank.Lese(11, "SELECT schl_wert FROM schluessel WHERE schl_mandant = 11"));
			});
		}

		/// <summary>
		/// Sets client, editor and edit date on the given order and returns that same object.
		/// </summary>
		private static Bkop _FuerClient(Bkop auftrag)
		{
			auftrag.bkop_mandant = 11;
			auftrag.bkop_editor  = 9;
			auftrag.bkop_editdat = DateTime.Now;
			return auftrag;
		}

		private static string _Auftrag(int bestNr, string auftragsNr, int keyLief)
		{
			// The order is open (both statuses 0), with type 'S' and editor 9, built by string
			// concatenation.
			return "INSERT INTO bkop (bkop_mandant, bkop_bestnr, bkop_key_lief, bkop_bestart, bkop_bestellt, bkop_ueberm, bkop_statusBEST, bkop_statusWE, bkop_Auftragsnr, bkop_editor, bkop_editdat, bkop_beig, bkop_vk_update, bkop_vorl_auftrag, bkop_filialauftrag) "
			     + "VALUES (11, " + bestNr + ", " + keyLief + ", 0, NOW(), 0, 0, 0, '" + auftragsNr + "', 9, NOW(), 'S', 0, 0, 0)";
		}

		/// <summary>
		/// Removes every row of client 11 from the job's tables, then runs the given statements.
		/// </summary>
		private static void _Bereite(params string[] statements)
		{
			var alle = new List<string>();
			// sais is cleared as well, so only the seasons a test seeds exist; the first test
			// relies on that for its latest season 7.
			foreach (string tabelle in new[] { "bkop", "bkor", "bebw", "bpar", "sais" })
			{
				alle.Add("DELETE FROM " + tabelle + " WHERE " + tabelle + "_mandant = 11");
			}
			// Clearing the key row lets the first test expect keys 1 and 2, and the second check
			// for no key row at all.
			alle.Add("DELETE FROM schluessel WHERE schl_mandant = 11");
			alle.AddRange(statements);
			Datenbank.FuehreAus(11, alle.ToArray());
		}


	}
}
